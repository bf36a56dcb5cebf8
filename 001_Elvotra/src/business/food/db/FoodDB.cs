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


namespace Elvotra.business.food.db
{
    /// <summary>
    /// Broker for the foods a person has eaten.
    /// </summary>
    public class FoodDB : ElvotraBroker, FoodBroker
    {
        #region update
        /// <summary>
        ///   <para>Store the given Persistable object into the DB.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// inserts in the same transaction</param>
        /// <param name="aPersistable">Persistable Object that must be saved to the DB</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Food lFood = (Food)aPersistable;

            // Only the id, food number, calories per serving and serving count are written. The
            // order must match FoodFilter.INSERT_SQL.
            object[] parameters = { lFood.getId().getFirstId(),
                                      lFood.foodnumber,
                                      lFood.singleservingcalories,
                                      lFood.totalservingscount
								};
            conn.execute(FoodFilter.INSERT_SQL, parameters);
        }

        /// <summary>
        ///  <para>Select the Persistable using its Id.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// selects in the same transaction</param>
        /// <param name="aPersistentId">PersistentId Id of the Object to be retrieved</param>
        /// <returns>Persistable object that is being retrieved.</returns>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
        {
            Persistable lFood = null;
            object[] parameters = { aPersistentId.getFirstId() };

            List<Persistable> lFoods = base.retrieveAll(conn, FoodFilter.SELECT_SQL, parameters, this);

            // An id with no row yields null. If several rows match, only the first is returned.
            if (lFoods.Count > 0)
            {
                lFood = lFoods[0];
            }

            return lFood;
        }

        /// <summary>
        ///  <para>Update the Persistable food</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// updates in the same transaction</param>
        /// <param name="aPersistable">aPersistable Object that must be updated</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void update(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            Food lFood = (Food)aPersistable;
            // update the food properties that may have changed, currently the category
            object[] parameters = {
                                    lFood.category,
                                    lFood.getId().getFirstId() };
            conn.execute(FoodFilter.UPDATE_SQL, parameters);
        }
        #endregion
        #region remove
        /// <summary>
        ///   <para>Remove the given Persistable object from the DB.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// removals in the same transaction</param>
        /// <param name="aPersistable">Persistable Object that must be removed from the DB</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            Food lFood = (Food)aPersistable;
            // Both remove overloads run the same DELETE_SQL with the id as the only parameter. The
            // arguments array is ignored.
            object[] parameters = { lFood.getId().getFirstId() };
            conn.execute(FoodFilter.DELETE_SQL, parameters);
        }

        /// <summary>
        ///  <para>Delete the Persistable using its Id.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// removals in the same transaction</param>
        /// <param name="aPersistentId">PersistentId Id of the Object to be removed </param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            object[] parameters = { aPersistentId.getFirstId() };
            conn.execute(FoodFilter.DELETE_SQL, parameters);
        }
        #endregion

        #region convert
        /// <summary>
        /// get the SqlCeResultSet
        /// </summary>
        /// <param name="rs">SqlCeResultSet</param>
        public override Persistable convert(SqlCeResultSet rs)
        {
            // A new data map is built for every converted row.
            CodeService cs = GetCodeService();
            FoodSqlCEDataMap dm = new FoodSqlCEDataMap(cs);

            return dm.convert(rs);
        }

        /// <summary>
        /// Retrieves a food given the food persistent id
        /// </summary>
        /// <param name="Id">PersistentId</param>
        /// <returns>DataLoader</returns>
        public DataLoader getFoodLoader(PersistentId Id)
        {
            PersistentId id = Id;
            // The loader gets this broker's data source, the by-id SELECT with this id, and this
            // broker as the row converter.
            object[] parameters = { id.getFirstId() };

            return new DataLoaderImpl(getDataSource(),
                                      FoodFilter.SELECT_SQL,
                                      parameters,
                                      this);
        }
        #endregion

        #region lookups
        public Elvotra.business.person.db.PersonBroker getPersonBroker()
        {
            Elvotra.business.person.db.PersonBroker lPersonBroker =
                (Elvotra.business.person.db.PersonBroker)BrokerRegistryImpl.
                    getInstance().get(Utilities.GetStringValue(constants.DBTypes.Types.PERSON));

            return lPersonBroker;
        }
        public RefFoodBroker getRefFoodBroker()
        {
            // The catalogue broker is looked up in the registry on every call, under the REFFOOD
            // string.
            RefFoodBroker lRefFoodBroker =
                (RefFoodBroker)BrokerRegistryImpl.
                    getInstance().get(Utilities.GetStringValue(constants.DBTypes.Types.REFFOOD));

            return lRefFoodBroker;
        }
        #endregion

        protected override void storeChildren(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            // An eaten food's children are its nutrients.
            storeNutrients(conn, (Food)aPersistable);

        }
        
        private void storeNutrients(DBConnection conn, Food aFood)
        {
            // The nutrient broker receives the food's PersistentId itself, while the data map
            // loads nutrients by food number.
            object[] parameters = { aFood.getId() };
            getNutrientBroker().storeAll(aFood.Nutrients, parameters);
        }
        public NutrientBroker getNutrientBroker()
        {
            // The nutrient broker is looked up in the registry on every call, under the NUTRIENTS
            // string.
            NutrientBroker lNutrientBroker = (NutrientBroker)BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(DBTypes.Types.NUTRIENTS));
            return lNutrientBroker;
        }

    }
}
