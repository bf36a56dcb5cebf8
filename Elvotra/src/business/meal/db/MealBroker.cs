/*
 * Broker for meals that returns a DataLoader by id and exposes both a FoodBroker and a MealBroker.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;
using Elvotra.business.food.db;

namespace Elvotra.business.meal.db
{
    public interface MealBroker : Broker
    {

        DataLoader getMealLoader(PersistentId id);
        MealBroker getMealBroker();
        FoodBroker getFoodBroker();

    }
}
