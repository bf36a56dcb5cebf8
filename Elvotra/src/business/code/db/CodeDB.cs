/*
 * Reads lookup code tables through the DBBroker machinery. Subclasses supply the SQL text and a
 * row converter, and the base turns rows into Code objects. retrieveAll and retrieveAllCodes run
 * the retrieve-all SQL on a pooled connection and pass this object as the broker. convert, the
 * DBBroker hook for a SqlCeResultSet row, forwards to convertCode. select reuses the same row path
 * and keeps the row whose id matches. Insert, update and both remove overloads throw
 * NotImplementedException, so these brokers only read. FoodGroupDB fills in the SQL for the
 * FD_GROUP table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Elvotra.commons.code;
using Elvotra.commons.broker;
using Elvotra.business.constants;
using Elvotra.commons.database;
using Elvotra.commons.brokerimpl;
using Elvotra.commons.model;

namespace Elvotra.business.code.db
{
    /*
     *  This class handles select and retrieveAll
     *  for the code tables
     */
    public abstract class CodeDB : DBBroker, CodeBroker
    {
        /// <summary>
        /// The type string is passed up to BrokerImpl, where getType returns it.
        /// </summary>
        public CodeDB(String type) : base(type)
        {
        }

        protected abstract String getInsertSql();
        protected abstract String getUpdateSql();
        protected abstract String getRetrieveSql();
        protected abstract String getRetrieveAllSql();
        protected abstract String getRemoveSql();
        protected abstract String getSequenceName();
        protected abstract String getInUseSql();
        /// <summary>
        /// Builds one Code from the current row. Because convert forwards here, the column order
        /// this reads must match the select list of the retrieve SQL.
        /// </summary>
        protected abstract Code convertCode(SqlCeResultSet rs);

        protected override void insert(DBConnection conn, Persistable aPersistable, Object[] unused)
        {
            throw new NotImplementedException("Not Implmented");
        }

        protected override void update(DBConnection conn, Persistable aPersistable, Object[] unused)
        {
            throw new NotImplementedException("Not Implmented");
        }

        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, Object[] unused)
        {
            // Only the first component of the id is bound as the query argument.
            object[] anArgument = { aPersistentId.getId(0) };
            // The retrieve SQL lists every code, so the code asked for is picked out here; null when
            // there is none.
            List<Persistable> list = conn.retrieveAll(getRetrieveSql(), anArgument, this, -1, null).getList();

            foreach (Persistable aCode in list)
            {
                // The comparison uses equals on the whole PersistentId of each converted row, not
                // only the component that was bound.
                if (aPersistentId.equals(aCode.getId()))
                {
                    return aCode;
                }
            }

            return null;
        }

        protected override void remove(DBConnection conn, PersistentId aPersistentId, Object[] args)
        {
            throw new NotImplementedException("Not Implmented");
        }

        protected override void remove(DBConnection conn, Persistable aPersistable, Object[] unused)
        {
            throw new NotImplementedException("Not implemented yet");
        }

        public List<Persistable> retrieveAll()
        {
            // No arguments are bound, and an empty table yields an empty list.
            return base.retrieveAll(getRetrieveAllSql(), new object[0], this, null);
        }

        public List<Code> retrieveAllCodes()
        {
            List<Persistable> persistentList = base.retrieveAll(getRetrieveAllSql(), new object[0], this, null);

            List<Code> codeList = new List<Code>();
            // The foreach casts each element to Code. Items come from convert, which returns a
            // Code cast to Persistable, so the cast holds for rows read through this broker.
            foreach (Code item in persistentList)
            {
                codeList.Add(item);
            }

            return codeList;
        }

        public override Persistable convert(SqlCeResultSet rs)
        {
            // Bridges the DBBroker row hook to the code-specific converter. The Code returned must
            // also implement Persistable, or this cast throws InvalidCastException.
            return (Persistable)convertCode(rs);
        }

        public bool codeInUse(object[] arguments)
        {
            bool codeFound = false;
            // True when the in-use SQL returns at least one row for the given arguments. On
            // FoodGroupDB, getInUseSql throws, so this throws NotImplementedException there.
            codeFound = exists(getInUseSql(), arguments);
            return codeFound;
        }

        protected override DataSourceConnectionPool getDataSource()
        {
            // Every code broker draws its connections from the pool instance that getInstance
            // returns.
            return ElvotraDatasourceConnectionPool.getInstance();
        }
    }

    /*
     *  This class handles all food group codes.
     */
    class FoodGroupDB : CodeDB
    {
        /// <summary>
        /// RTRIM strips trailing spaces in SQL, before the values reach CodeImpl.
        /// </summary>
        private static string SELECT_ALL_SQL =
              "SELECT RTRIM(FdGrp_CD), RTRIM(FdGrp_Desc) " +
              "FROM FD_GROUP ";

        /// <summary>
        /// Kept apart from the select list and appended by both retrieve methods, so codes come
        /// back sorted by FdGrp_CD.
        /// </summary>
        private static string ORDER_BY = " ORDER BY FdGrp_CD ";

        public FoodGroupDB() : base(CodeConstants.FOODGROUP)
        {
        }


        protected override Code convertCode(SqlCeResultSet rs)
        {
            try
            {
                int j = 0;
                Code code = null;
                // j++ walks the columns in select-list order: column 0 is the trimmed code, used
                // as the id, and column 1 is the description. If the SELECT is reordered, these
                // reads must be reordered too.
                Object id = rs.GetString(j++);
                String description = rs.GetString(j++);

                code = new CodeImpl(id, description);
                return code;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        protected override String getInsertSql()
        {
            throw new NotImplementedException("Not Implemented");
        }
        protected override String getUpdateSql()
        {
            throw new NotImplementedException("Not Implemented");
        }
        protected override String getRetrieveSql()
        {
            return SELECT_ALL_SQL + ORDER_BY;
        }
        protected override String getRetrieveAllSql()
        {
            return SELECT_ALL_SQL + ORDER_BY;
        }
        protected override String getRemoveSql()
        {
            throw new NotImplementedException("Not Implemented");
        }
        protected override String getSequenceName() 
        {
            throw new NotImplementedException("Not Implemented");
        }
        /// <summary>
        /// codeInUse depends on this method, so it cannot be used for food groups.
        /// </summary>
        protected override String getInUseSql()
        {
            throw new NotImplementedException("Not Implemented");
        }
        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, Object[] arguments)
        {
            throw new NotImplementedException("Not Implemented");
        }
    }     
}
