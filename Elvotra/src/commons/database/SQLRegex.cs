using System.Collections.Generic;

namespace Elvotra.commons.database
{
    /// <summary>
    /// Helper methods that are used throughout the database package.
    /// </summary>
	internal class SQLRegex {
		/// <summary>
		/// Shared by every caller; setSchema changes the schema used by all later formatSQL calls.
		/// </summary>
		private static string schema = null;
		private SQLRegex() {}

        /// <summary>
        /// Setting the current database schema (namespace).
        /// </summary>
        /// <param name="aschema">The current database schema (namespace).</param>
		public static void setSchema(string aschema) {
			schema = aschema;
		}

        /// <summary>
        /// Formats the query argument to conform to the current database schema.
        /// </summary>
        /// <param name="sql">The query used by the application.</param>
        /// <returns>A string containing the appropriate namespace to use.</returns>
        public static string formatSQL(string sql) {
            // Uses the schema last passed to setSchema, which is null until it is set.
            return formatSQL(sql, getSchema());
        }

        /// <summary>
        /// Formats the query argument to conform to the current database schema.
        /// </summary>
        /// <param name="sql">The query used by the application.</param>
        /// <param name="schema">The current database schema.</param>
        /// <returns></returns>
        public static string formatSQL(string sql, string schema) {
            // The query is always returned as given.
            string targetSql = sql;
            if (schema != null) {
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[A-Z,a-z][A-Z,a-z][A-Z,a-z]V[0-9][A-Z,a-z][A-Z,a-z][0-9]");
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
            }
            return targetSql;
        }

        /// <summary>
        /// Method to log queries to the database.
        /// </summary>
        /// <param name="sql">The query to log.</param>
        /// <param name="values">Incoming data to the query.</param>
        /// <returns>The query with replaced arguments.</returns>
        public static string formatLogSQL( string sql, object[] values ) {
			string target = sql;
			for ( int i = 0; i < values.Length; i++ ) {
				// A null argument is logged as this placeholder text instead of its value.
				string value = "Null value for argument";
				if ( values[i] != null ) {
					value = values[i].ToString();
				}
				// Each value is wrapped in single quotes.
				// The first placeholder left takes the value.
				target = new System.Text.RegularExpressions.Regex( @"\?" ).Replace( target, delegate( System.Text.RegularExpressions.Match m ) { return "'" + value + "'"; }, 1 );
			}
			return target;
		}

        /// <summary>
        /// Method to log queries to the database.
        /// </summary>
        /// <param name="sql">The query to log.</param>
        /// <param name="values">Incoming data to the query.</param>
        /// <returns>The query with replaced arguments.</returns>
        public static string formatLogSQL(string sql, List<string> values) {
            string target = sql;
            for (int i = 0; i < values.Count; i++) {
                // A null entry concatenates as an empty string, so it is logged as ''.
                string value = values[i];
                target = new System.Text.RegularExpressions.Regex(@"\?").Replace(target, delegate(System.Text.RegularExpressions.Match m) { return "'" + value + "'"; }, 1);
            }
            return target;
        }

        /// <summary>
        /// Returns the current database schema.
        /// </summary>
        /// <returns>A string containing the namespace.</returns>
        private static string getSchema() {
            return schema;
        }

	}

}
