/*
 * Lets FoodDB reach the reference-food broker by looking it up in the shared broker registry under
 * the REFFOOD key text.
 */
using Elvotra.commons.brokerimpl;
using Elvotra.commons.database;
using Elvotra.commons.util;
using Elvotra.commons.model;
using Elvotra.food.model;
using Elvotra.commons.broker;
using System.Collections.Generic;
using Elvotra.business.util;
using Elvotra.business.constants;
using Elvotra.business.person.db;
using System.Data.SqlServerCe;
using Elvotra.business.reffood.db;


namespace Elvotra.business.food.db
{
    public partial class FoodDB
    {
        public RefFoodBroker getRefFoodBroker()
        {
            // A null result stays null through the cast, but an object of another broker type
            // under that key throws InvalidCastException.
            RefFoodBroker lRefFoodBroker =
                (RefFoodBroker)BrokerRegistryImpl.
                    getInstance().get(Utilities.GetStringValue(constants.DBTypes.Types.REFFOOD));

            return lRefFoodBroker;
        }
    }
}
