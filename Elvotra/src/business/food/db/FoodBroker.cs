/*
 * Broker for foods that returns a DataLoader for an id and exposes a NutrientBroker.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;
using Elvotra.business.reffood.db;

namespace Elvotra.business.food.db
{
    public interface FoodBroker : Broker
    {

        DataLoader getFoodLoader(PersistentId id);
        NutrientBroker getNutrientBroker();

    }
}
