/*
 * Maps Food objects to rows through the FoodFilter SQL statements for the broker registered under
 * the FOOD key. Insert and update build positional argument arrays whose order must match the
 * statement placeholders. Reads go through retrieveAll and convert, which maps each row with a
 * FoodSqlCEDataMap. Deletes route through the id overload. After a food is stored, storeChildren
 * saves its nutrients through the registered nutrient broker.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.broker;
using Elvotra.commons.brokerimpl;
using Elvotra.commons.exception;
using Elvotra.commons.database;
using Elvotra.food.model;
using Elvotra.commons.model;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.meal.model;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.business.constants;


namespace Elvotra.business.food.db {
    public partial class FoodDB : ElvotraBroker, FoodBroker {
        public FoodDB() : base(Utilities.GetStringValue(DBTypes.Types.FOOD)) { }

        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused) {
            Food aFood = (Food) aPersistable;

            // The order must match the INSERT_SQL placeholders: meal id, food id, food fields,
            // meal type code, then the person id. The person is reached three getParent levels up
            // (Food to Meal, then two further parents), so the hierarchy must be complete before
            // insert.
            object[] arguments = new object[] { aFood.getParent().getId().getFirstId(),
                                                aFood.getId().getFirstId(),
                                                aFood.foodnumber,
                                                aFood.singleservingcalories,
                                                aFood.totalservingscount,
                                                aFood.unit_desc,
                                                aFood.food_desc,
                                                aFood.singleservingweight,
                                                aFood.category,
                                                ((Meal)aFood.getParent()).MealType.CodeString,
                                                ((Person)aFood.getParent().getParent().getParent()).getId().getFirstId() };

            conn.execute(FoodFilter.INSERT_SQL, arguments);
           

        }

        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused) {

            Persistable aFood = null;
            object[] arguments = new object[] { aPersistentId.getFirstId() };

            // Returns null when no row matches and the first row when several do.
            List<Persistable> foods = retrieveAll(conn, FoodFilter.SELECT_BY_ID_SQL, arguments, this, null);

            if (foods.Count > 0) {
                aFood = foods[0];
            }
            return aFood;
        }

        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused) {
            Food aFood = (Food)aPersistable;

            // Food fields come first and the food id last, matching UPDATE_SQL where the id serves
            // as the key.
            object[] arguments = new object[] { aFood.foodnumber,
                                                aFood.singleservingcalories,
                                                aFood.totalservingscount,
                                                aFood.unit_desc,
                                                aFood.food_desc,
                                                aFood.singleservingweight,
                                                aFood.category,
                                                ((Meal)aFood.getParent()).MealType.CodeString,
                                                aFood.getId().getFirstId() };

            conn.execute(FoodFilter.UPDATE_SQL, arguments);
        }

        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments) {
            // Packs the object's first id into arguments[0] for the id overload, which reads only
            // that slot.
            remove(conn, aPersistable.getId(), new object[] { aPersistable.getId().getFirstId() });
        }

        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments) {
            
            // Only arguments[0] is sent to DELETE_SQL, so callers must put the food id there.
            object [] filterArguments = new object [] { arguments[0] };
            
            conn.execute(FoodFilter.DELETE_SQL, filterArguments);
        }

        /// <summary>
        /// A new code service lookup and data map are created for every converted row.
        /// </summary>
        public override Persistable convert(SqlCeResultSet rs) {

            CodeService aCodeService = null;

            try {
                ServiceFactory aServiceFactory = AbstractServiceFactory.getInstance();
                aCodeService = aServiceFactory.getCodeService();
            } catch (Exception ex) {
                throw ex;
            }

            FoodSqlCEDataMap theDataMap = new FoodSqlCEDataMap(aCodeService);

            return theDataMap.convert(rs);
        }

        // FoodLoader
        public DataLoader getFoodLoader(PersistentId Id) {
            PersistentId aPersonId;

            aPersonId = Id;
            // Binds the given id's first component as the single parameter to SELECT_SQL; the
            // returned loader runs the query against this broker's data source.
            object[] arguments = new object[] { aPersonId.getFirstId() };
            return new DataLoaderImpl(getDataSource(), FoodFilter.SELECT_SQL, arguments, this);
        }

        /// <summary>
        /// Looks up the person broker in the registry by its PERSON key and casts it.
        /// </summary>
        private Elvotra.business.person.db.PersonBroker getPersonBroker() {
            Elvotra.business.person.db.PersonBroker aBroker = (Elvotra.business.person.db.PersonBroker)
                         BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(DBTypes.Types.PERSON));
            return aBroker;
        }

        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments) {
            throw new NotImplementedException("Not Implemented");
        }

        protected override void storeChildren(DBConnection conn, Persistable aPersistable, object[] unused) {
            storeNutrients(conn, (Food)aPersistable);
        }

        private void storeNutrients(DBConnection conn, Food aFood) {
            // The whole PersistentId is passed as the parent argument, not just its first id.
            object[] parentIdArgs = new object[] { aFood.getId() };

            getNutrientBroker().storeAll(aFood.Nutrients, parentIdArgs);

        }

        public Elvotra.business.reffood.db.NutrientBroker getNutrientBroker() {
            Elvotra.business.reffood.db.NutrientBroker aBroker = (Elvotra.business.reffood.db.NutrientBroker)
                                    BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(DBTypes.Types.NUTRIENTS));
            return aBroker;
        }
    }
}
