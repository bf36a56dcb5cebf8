/*
 * Serves reference food lookups and changes by passing each call to the RefFoodBroker registered
 * under the string form of DBTypes.Types.REFFOOD. Each public method looks the broker up again in
 * the BrokerRegistryImpl singleton and then delegates to it; no broker is kept in a field.
 * retrieveFood builds on retrieveFoods and keeps only the first match.
 */
namespace Elvotra.business.reffood.service
{
    using System;
    using System.Collections.Generic;
    using Elvotra.commons.search;
    using Elvotra.reffood.model;
    using Elvotra.business.reffood.db;
    using Elvotra.business.util;
    using Elvotra.commons.util;
    using Elvotra.business.constants;
    public class FoodServiceImpl : FoodService
    {
        // <summary>
        //    Default Constructor
        // </summary>
        public FoodServiceImpl()
        {
        }
        public List<RefFood> retrieveFoods(SearchParameter aSearchParameter)
        {
            // The broker returns the whole list; this method adds no filtering of its own.
            return getRefFoodBroker(Utilities.GetStringValue(DBTypes.Types.REFFOOD)).retrieveFoods(aSearchParameter);
        }
        public RefFood retrieveFood ( SearchParameter aSearchParameter )
        {
            RefFood aFood = null;
            List < RefFood > foodList = retrieveFoods ( aSearchParameter );
            // No match gives null rather than an exception, so callers must check the result; with
            // several matches the broker's order decides which is returned.
            if (foodList.Count != 0)
                aFood = foodList[0];
            
            return aFood;
        }
        private RefFoodBroker getRefFoodBroker ( String broker )
        {
            // Fails with an InvalidCastException if the registry holds an object of another type
            // under this key.
            RefFoodBroker foodBroker =
                ( RefFoodBroker )BrokerRegistryImpl.getInstance ( ).get ( broker );

            return foodBroker;
        }
        public DataIterator retrieveFoodIterator ( SearchParameter aSearchParameter )
        {
            DataIterator iterator =
                getRefFoodBroker( Utilities.GetStringValue(DBTypes.Types.REFFOOD)).retrieveFoodIterator (aSearchParameter );

            return iterator;
        }
        public DataIterator retrieveFavoriteFoodsIterator(SearchParameter aSearchParameter)
        {
            DataIterator iterator =
                getRefFoodBroker(Utilities.GetStringValue(DBTypes.Types.REFFOOD)).retrieveFavoriteFoodsIterator(aSearchParameter);

            return iterator;
        }
        /// <summary>
        /// store and remove are left to the broker; this class keeps no cache to update.
        /// </summary>
        public void storeRefFood(RefFood aFood)
        {
            getRefFoodBroker(Utilities.GetStringValue(DBTypes.Types.REFFOOD)).store ( aFood );
        }
        public void removeRefFood(RefFood aFood)
        {
            getRefFoodBroker ( Utilities.GetStringValue(DBTypes.Types.REFFOOD) ).remove ( aFood );
        }
    }
}
