/*
 * Stores Day records in SQL Server CE by overriding the DBBroker insert, select, update and remove
 * hooks, each building a positional argument array for a DayFilter SQL statement. Rows read back
 * pass through convert, which wraps a code service from the service factory in a DaySqlCEDataMap.
 * storeChildren passes a day's meals to the meal broker, which it finds by type string, with the
 * day's id as the foreign key.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using Elvotra.day.model;
using Elvotra.business.util;
using Elvotra.business.service;
using Elvotra.business.code.service;
using Elvotra.commons.model;
using Elvotra.commons.broker;
using Elvotra.commons.database;
using Elvotra.commons.brokerimpl;
using Elvotra.business.login;
using Elvotra.business.constants;
using Elvotra.business.meal.db;
using Elvotra.business.meal.model;
using Elvotra.business.id.model;
using Elvotra.business.person.db;

namespace Elvotra.business.day.db
{
    /// <summary>
    /// Summary description for DayDB
    /// </summary>
    public class DayDB : ElvotraBroker, DayBroker
    {
        /// <summary>
        /// The broker is registered under the string value of the DAY type constant. getMealBroker
        /// and getPersonBroker use the same kind of key to find other brokers.
        /// </summary>
        public DayDB()
            : base(Elvotra.business.util.Utilities.GetStringValue(Elvotra.business.constants.DBTypes.Types.DAY))
        {
        }


        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Day aDay = (Day)aPersistable;
            // These values bind by position to DayFilter.INSERT_SQL, so the parent's id, the day
            // id, the reported flag and the date must stay in this order.
            object[] arguments = { 
									 aDay.getParent().getId().getFirstId(),
                                     aDay.getId().getFirstId(),
									 aDay.isReported(),
									 aDay.Date
								 };

            conn.execute(DayFilter.INSERT_SQL, arguments);
        }


        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
        {
            // Stays null when the query matches no row, and null is then returned.
            Persistable result = null;

            object[] arguments = { aPersistentId.getFirstId() };

            // Only the first id component is queried. If several rows match, the first one is
            // returned.
            List<Persistable> days = retrieveAll(conn, DayFilter.SELECT_BY_ID_SQL, arguments, this, null);
            if (days.Count > 0)
                result = days[0];

            return result;
        }


        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Day aDay = (Day)aPersistable;
            // Only the reported flag is written. The day id is bound after it, matching the
            // parameter order of UPDATE_SQL.
            object[] arguments = { 
                                     aDay.isReported(),
                                     aDay.getId().getFirstId()
								 };

            conn.execute(DayFilter.UPDATE_SQL, arguments);
        }


        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            PersistentId aPersistentId = aPersistable.getId();
            // Any arguments the caller passed are replaced, so both slots of the delete below hold
            // this day's own first id.
            arguments = new Object[] { aPersistable.getId().getFirstId() };

            remove(conn, aPersistentId, arguments);
        }


        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            // The first slot comes from arguments[0]. Callers that reach this overload directly
            // must pass at least one element, or indexing throws.
            object[] args = { arguments[0], aPersistentId.getFirstId() };

            conn.execute(DayFilter.DELETE_SQL, args);

        }


        public override Persistable convert(SqlCeResultSet rs)
        {

            CodeService aCodeService = null;
            ServiceFactory aServiceFactory;
            try
            {
                // A code service is fetched on every call to convert. Any factory failure
                // propagates to the caller.
                aServiceFactory = AbstractServiceFactory.getInstance();
                aCodeService = aServiceFactory.getCodeService();
            }
            catch (Exception e)
            {
                throw e;
            }
            // The data map receives this broker together with the code service.
            DaySqlCEDataMap aDaySqlCEDataMap = new DaySqlCEDataMap(this, aCodeService);

            return aDaySqlCEDataMap.convert(rs);
        }



        public DataLoader getDayLoader(PersistentId Id)
        {
            PersistentId id = Id;
            object[] arguments = { id.getFirstId() };
            // Returns a loader built from this broker's connection pool, SELECT_SQL, the given
            // id's first component and this broker.
            return new DataLoaderImpl(getDataSource(), DayFilter.SELECT_SQL, arguments, this);
        }


        private PersonBroker getPersonBroker()
        {
            // Resolves the person broker from the shared registry by the PERSON type string. The
            // cast throws if the registered broker is not a PersonBroker.
            PersonBroker aPersonBroker = (PersonBroker)BrokerRegistryImpl.getInstance().get(Elvotra.business.util.Utilities.GetStringValue(Elvotra.business.constants.DBTypes.Types.PERSON));
            return aPersonBroker;
        }


        #region not used

        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            // Removing all rows by id is not supported for days and always throws.
            throw new NotImplementedException("Not Implemented");
        }

        public MealBroker getMealBroker()
        {
            // Looks up the meal broker through getBroker by the MEAL type string on every call.
            return (MealBroker)getBroker(Elvotra.business.util.Utilities.GetStringValue(Elvotra.business.constants.DBTypes.Types.MEAL));
        }
        protected override void storeChildren(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            storeMeals(conn, (Day)aPersistable);
        }      

        private void storeMeals(DBConnection conn, Day aDay)
        {
            // The day's whole PersistentId is the foreign key, and every meal in aDay.Meals is
            // stored in one storeAll call.
            object[] foreign = { aDay.getId() };
            getMealBroker().storeAll(aDay.Meals, foreign);
        } 
        #endregion
    }
}
