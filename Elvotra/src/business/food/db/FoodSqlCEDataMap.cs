using Elvotra.commons.database;
using Elvotra.commons.util;
using Elvotra.food.model;
using Elvotra.commons.model;
using System;
using Elvotra.business.constants;
using Elvotra.business.util;
using Elvotra.business.code.service;


namespace Elvotra.business.food.db
{
    /// <summary>
    /// Collaborator class for the FoodBrokerImpl. This class actually constructs
    /// the Food model object.
    /// </summary>
    class FoodSqlCEDataMap : DataMap
    {
        #region Members
        //CodeService instance used to retrieve a Code. 
        //This avoids recursion, since the service knows about the DAO and not vice versa.
        // It belongs here because there has been a Code instance if there is
        // a DataMap.
        private CodeService aCodeService;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The code service is only stored; converting a row does not read it.
        /// </summary>
        public FoodSqlCEDataMap(CodeService aCodeService)
        {
            this.aCodeService = aCodeService;
        }

        #endregion

        #region load methods

        /// <summary>
        /// sql result set 
        /// </summary>
        /// <param name="rs">SqlCeResultSet</param>
        /// <returns>Persistable</returns>
        public Persistable convert(System.Data.SqlServerCe.SqlCeResultSet rs)
        {
            Food aFood = null;
            try
            {
                int i = 0;
                Guid aGuid;
                try
                {
                    // A row whose first column cannot be read as a Guid yields null instead of a
                    // Food.
                    aGuid = rs.GetGuid(i++);
                }
                catch (Exception)
                {
                    aFood = null;
                    return aFood;
                }

                // Columns are read in this order: id, food number, calories per serving, serving
                // count, unit description, food description, serving weight, category. A null in
                // any of these makes the typed getter throw, and the exception propagates.
                string foodnumber = rs.GetString(i++);
                double singleservingcalories = rs.GetDouble(i++);
                double totalservingscount = rs.GetDouble(i++);
                string unit_desc = rs.GetString(i++);
                string food_desc = rs.GetString(i++);
                double singleservingweight = rs.GetDouble(i++);
                string desc = rs.GetString(i++);


                aFood = new FoodImpl();
                aFood.setId(new PersistentIdImpl(aGuid));
                aFood.foodnumber = foodnumber;
                aFood.singleservingcalories = singleservingcalories;
                aFood.totalservingscount = totalservingscount;

                aFood.unit_desc = unit_desc;
                aFood.food_desc = food_desc;
                aFood.singleservingweight = singleservingweight;
                aFood.category = desc;

                //Automatically load all child collections.
                aFood.Nutrients.set(getFoodBroker().getNutrientBroker().getNutrientLoader(aFood.foodnumber), aFood);
                // The food is marked clean last, so the assignments above do not count as unsaved
                // changes.
                aFood.makeClean();
            }
            catch (Exception e)
            {
                throw e;
            }
            return aFood;
        }

        private FoodBroker getFoodBroker()
        {
            // The food broker is looked up in the registry on every call, under the FOOD string.
            FoodBroker lFoodBroker =
                (FoodBroker)BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(constants.DBTypes.Types.FOOD));

            return lFoodBroker;
        }

        #endregion load methods

       
    }
}
