/*
 * Reads meal type codes from the MealType table as a read-only CodeDB registered under the meal
 * type constant. Both retrieve queries run the same select of trimmed Code and Description
 * columns, ordered by Code, and convertCode turns each result row into a CodeImpl. Insert, update,
 * remove, sequence, in-use and removeAllById all throw NotImplementedException, so retrieval is
 * the only working operation.
 */
using System;
using System.Text;
using Elvotra.commons.model;
using Elvotra.commons.code;
using Elvotra.commons.database;

namespace Elvotra.business.code.db
{
    class MealTypeDB : CodeDB
    {
        /// <summary>
        /// RTRIM strips trailing spaces on the database side, so a stored code "B   " reaches
        /// convertCode as "B".
        /// </summary>
        private String SELECT_ALL_SQL =  "SELECT RTRIM(Code), RTRIM(Description) FROM MealType ";
        private String ORDER_BY = " ORDER BY Code ";
        
        public MealTypeDB() : base(constants.CodeConstants.MEALTYPE)
        {
        }

        #region CodeDB Members

        protected override Elvotra.commons.code.Code convertCode(System.Data.SqlServerCe.SqlCeResultSet rs)
        {
            try
            {
                int i = 0;
                Elvotra.commons.code.Code aCode=null;

                // Columns are read by position, so this order must match SELECT_ALL_SQL: index 0
                // is the code and index 1 the description.
                Object code = rs.GetString(i++);
                String name = rs.GetString(i++);
               
                aCode = new CodeImpl(code, name);
                return aCode;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        protected override string getInsertSql()
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        protected override string getUpdateSql()
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        protected override string getRetrieveSql()
        {
            // There is no WHERE clause, so a single retrieve returns the same rows as
            // getRetrieveAllSql.
            return SELECT_ALL_SQL + ORDER_BY;
        }

        protected override string getRetrieveAllSql()
        {
            return SELECT_ALL_SQL + ORDER_BY;
        }

        protected override string getRemoveSql()
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        protected override string getSequenceName()
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        protected override string getInUseSql()
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        protected override void removeAllById(Elvotra.commons.database.DBConnection conn, Elvotra.commons.model.PersistentId aPersistentId, object[] arguments)
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        #endregion
    }
}
