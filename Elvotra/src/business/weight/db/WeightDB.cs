/*
 * A broker that saves Weight records to a SQL Server CE table and reads them back, using the SQL
 * text held in WeightFilter. The base ElvotraBroker, registered under the WEIGHT string value,
 * calls the protected insert, select, update and remove overrides with an open connection. Each
 * row that comes back passes through convert, which turns it into a Weight with the help of a code
 * service. getWeightLoader builds a DataLoader that selects every weight for one person id.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.model;
using Elvotra.commons.brokerimpl;
using Elvotra.commons.broker;
using Elvotra.commons.database;
using Elvotra.weight.model;
using System.Data.Common;
using System.Data.SqlServerCe;
using Elvotra.business.util;

using Elvotra.business.service;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.person.db;

namespace Elvotra.business.weight.db {
    public class WeightDB : ElvotraBroker,WeightBroker
    {
        /// <summary>
        /// The broker name comes from the StringValueAttribute on DBTypes.Types.WEIGHT.
        /// </summary>
        public WeightDB()
            : base(Utilities.GetStringValue(DBTypes.Types.WEIGHT))
        { }

        protected override void insert(Elvotra.commons.database.DBConnection conn, Elvotra.commons.model.Persistable aPersistable, Object[] unused) {
            Weight wt = (Weight) aPersistable;
            // The array order must match the placeholders in INSERT_SQL: the parent's first id,
            // then weight, units, date and active flag, with the weight's own id last.
            Object[] toinsert = { wt.getParent().getId().getFirstId(),
                                wt.getWeight(),
                                wt.getUnits(),
                                wt.getWeightDate(),
                                wt.isActive(),
                                wt.getId().getFirstId() };
            conn.execute(WeightFilter.INSERT_SQL, toinsert);
        }

        protected  override Persistable select(DBConnection conn, PersistentId aPersistentId, Object[] unused) {
            Persistable aWeight = null;
            Object[] select={aPersistentId.getFirstId()};
            // Passing this as the converter sends each row through convert. Only the first match
            // is returned, and null if there is none.
            List<Persistable> weights = retrieveAll(conn, WeightFilter.SELECT_BY_ID_SQL, select, this,null);
            if (weights.Count > 0){
                aWeight=  weights[0];
            }
            return aWeight;
        }

        protected override void update(DBConnection conn, Persistable aPersistable, Object[] unused) {
            Weight wt = (Weight) aPersistable;
                // Same order as insert without the parent id. The weight's id comes last, as the
                // key of the row to update.
                Object[] update = { 
                              wt.getWeight(),
                              wt.getUnits(),
                              wt.getWeightDate(),
                              wt.isActive(),
                              wt.getId().getFirstId() };
                conn.execute(WeightFilter.UPDATE_SQL, update);
        }

        protected override void remove(DBConnection conn, Persistable aPersistable, Object[] arguments) {
            PersistentId personId =  aPersistable.getId();
            // The id's first id is passed as arguments[0], so the overload below binds the same
            // value to both DELETE_SQL parameters.
            Object[] weightarg = {aPersistable.getId().getFirstId()};

            remove(conn, personId, weightarg);
        }

        protected override void remove(DBConnection conn, PersistentId aPersistentId, Object[] arguments)
        {
           
            // arguments must be non-null and hold at least one element. Its first entry binds
            // before this id's first id.
            Object[] args = {(arguments[0]), aPersistentId.getFirstId()};
            conn.execute(WeightFilter.DELETE_SQL, args);
        }

        /// <summary>
        /// A code service is taken from the service factory for each row converted, and any failure
        /// to get it is rethrown.
        /// </summary>
        public override Persistable convert(SqlCeResultSet rs)
        {
            CodeService codeservice = null;

            try
            {
                ServiceFactory factory = AbstractServiceFactory.getInstance();
                codeservice = factory.getCodeService();
            }
            catch (Exception e)
            {
                throw e;
            }

            WeightSqlCEDataMap datamap = new WeightSqlCEDataMap(codeservice);

            return datamap.convert(rs);
           
        }

        public DataLoader getWeightLoader(PersistentId Id) {
            PersistentId personId = Id;

            // Filters the rows by the person's first id. The loader runs the query on the broker's
            // data source, using this broker's convert.
            Object[] selectargs = { personId.getFirstId() };

            return new DataLoaderImpl(getDataSource(), WeightFilter.SELECT_SQL, selectargs, this);
        }

        private PersonBroker getPersonBroker () {
            // Looks up the broker registered under the PERSON string value and casts it to
            // PersonBroker.
            PersonBroker db = (PersonBroker) BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(DBTypes.Types.PERSON));
            return db;
        }

        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments) {
            throw new NotImplementedException("Not Implemented");
        }
    }
}
