/*
 * Maps meals to their table through the SQL that MealFilter holds. Each protected override takes
 * an open connection and runs one statement, keyed by the first part of the meal's id, and rows
 * come back as meals through convert. A meal points to its day through its parent's id. Its foods
 * are not written here: storeChildren hands them to the broker registered under the FOOD type
 * name, with the meal's id as the foreign argument.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.food.db;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.commons.broker;
using Elvotra.commons.brokerimpl;
using Elvotra.commons.database;
using Elvotra.commons.model;
using Elvotra.meal.model;

namespace Elvotra.business.meal.db
{
    /// <summary>
    /// Broker for the meals of a day. After a meal is written, storeChildren writes its foods
    /// through the FOOD broker.
    /// </summary>
    public class MealDB : ElvotraBroker, MealBroker
    {
        /// <summary>
        /// The broker's name is the string value of the MEAL type, the same kind of name that
        /// getFoodBroker looks up for FOOD.
        /// </summary>
        public MealDB() : base(Utilities.GetStringValue(DBTypes.Types.MEAL))
        {
        }

        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            // A Persistable that is not a Meal throws InvalidCastException here.
            Meal aMeal = (Meal)aPersistable;
            // The order must match MealFilter.INSERT_SQL: meal id, day id, type code, reported.
            object[] arguments = {
                                     aMeal.getId().getFirstId(),
                                     aMeal.getParent().getId().getFirstId(),
                                     aMeal.MealType.CodeString,
                                     aMeal.Reported
                                 };
            conn.execute(MealFilter.INSERT_SQL, arguments);
        }

        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
        {
            // Only the first part of the id is the key. The rows are turned into meals by this
            // broker's convert, and an id with no row gives null rather than an error.
            object[] arguments = { aPersistentId.getFirstId() };
            List<Persistable> meals = retrieveAll(conn, MealFilter.SELECT_BY_ID_SQL, arguments, this, null);
            return meals.Count > 0 ? meals[0] : null;
        }

        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Meal aMeal = (Meal)aPersistable;
            // Only the reported flag is written back. The meal's type and day stay as they were
            // inserted.
            object[] arguments = { aMeal.Reported, aMeal.getId().getFirstId() };
            conn.execute(MealFilter.UPDATE_SQL, arguments);
        }

        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            // The object only supplies its id, so the row is deleted the same way as a removal by
            // id.
            remove(conn, aPersistable.getId(), arguments);
        }

        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            // The caller's arguments are ignored; only the first part of the id goes to
            // DELETE_SQL.
            object[] args = { aPersistentId.getFirstId() };
            conn.execute(MealFilter.DELETE_SQL, args);
        }

        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public override Persistable convert(SqlCeResultSet rs)
        {
            // Every converted row builds a new MealSqlCEDataMap from this broker and the factory's
            // code service, and that map reads the columns.
            CodeService aCodeService = AbstractServiceFactory.getInstance().getCodeService();
            return new MealSqlCEDataMap(this, aCodeService).convert(rs);
        }

        /// <summary>
        /// Loads the meals of the day with this id.
        /// </summary>
        public DataLoader getMealLoader(PersistentId id)
        {
            object[] arguments = { id.getFirstId() };
            // The loader is given the data source, MealFilter.SELECT_SQL, the day's key and this
            // broker as its converter.
            return new DataLoaderImpl(getDataSource(), MealFilter.SELECT_SQL, arguments, this);
        }

        public MealBroker getMealBroker()
        {
            return this;
        }

        public FoodBroker getFoodBroker()
        {
            // The cast throws InvalidCastException if the broker registered under the FOOD name is
            // not a FoodBroker.
            return (FoodBroker)getBroker(Utilities.GetStringValue(DBTypes.Types.FOOD));
        }

        protected override void storeChildren(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Meal aMeal = (Meal)aPersistable;
            // The meal's whole id, not only its first part, is passed to storeAll as the foreign
            // argument for the foods.
            object[] foreign = { aMeal.getId() };
            getFoodBroker().storeAll(aMeal.Foods, foreign);
        }
    }
}
