/*
 * Broker for days that adds a DataLoader lookup by id and exposes a MealBroker.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;
using Elvotra.day.model;
using Elvotra.business.meal.db;

namespace Elvotra.business.day.db
{
    public interface DayBroker : Broker
    {

        DataLoader getDayLoader(PersistentId id);
        MealBroker getMealBroker();

    }
}
