/*
 * Provides read-only access to the Gender code table through the CodeDB base, registered under
 * CodeConstants.GENDER. Rows are read as trimmed code and description pairs, ordered by code. Both
 * retrieve queries return the full table, and every write or sequence operation throws
 * NotImplementedException.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using Elvotra.commons.code;
using Elvotra.commons.model;
using Elvotra.commons.database;
using Elvotra.business.constants;
using Elvotra.commons;

namespace Elvotra.business.code.db {
    class GenderDB : CodeDB {

        #region Constants

        // SQL Statement to select all rows in Code Table
        private string SELECT_ALL_SQL = "SELECT RTRIM(Code), RTRIM(Description) FROM Gender ";
        /// <summary>
        /// The leading and trailing spaces keep the concatenated SQL valid.
        /// </summary>
        private string ORDER_BY = " ORDER BY Code ";
              
        #endregion Constants

        public GenderDB() : base(CodeConstants.GENDER) { }

        /// <summary>
        /// Reads column 0 as the code and column 1 as the description, matching the SELECT order;
        /// the post-increment index walks 0 then 1.
        /// </summary>
        protected override Code convertCode(SqlCeResultSet rs) {
            try {
                int i = 0;
                Code aCode = null;
                object aStringCode = rs.GetString(i++);
                string aDescription = rs.GetString(i++);
                aCode = new CodeImpl(aStringCode, aDescription);
                return aCode;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Gender codes are read-only here, so insert, update, remove, sequence and in-use queries
        /// all throw.
        /// </summary>
        protected override string getInsertSql() {
            throw new NotImplementedException("Not Implemented");
        }

        protected override string getUpdateSql() {
            throw new NotImplementedException("Not Implemented");
        }

        /// <summary>
        /// Returns the same unfiltered query as getRetrieveAllSql, so no key narrows the result.
        /// </summary>
        protected override string getRetrieveSql() {
            return SELECT_ALL_SQL + ORDER_BY;
        }

        protected override string getRetrieveAllSql() {            
            return SELECT_ALL_SQL + ORDER_BY;
        }

        protected override string getRemoveSql() {
            throw new NotImplementedException("Not Implemented");
        }

        protected override string getSequenceName() {
            throw new NotImplementedException("Not Implemented");
        }

        protected override string getInUseSql() {
            throw new NotImplementedException("Not Implemented");
        }

        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments) {
            throw new NotImplementedException("Not Implemented");
        }

    }
}
