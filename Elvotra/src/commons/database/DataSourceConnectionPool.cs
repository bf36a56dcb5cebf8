using System.Data.SqlServerCe;
using Elvotra.commons.broker;

namespace Elvotra.commons.database
{
    /// <summary>
    /// Hands out open connections wrapped in a DBConnection with its own DataCache. The read
    /// paths commit without begin() and child stores open a second connection, so the
    /// DBConnections run without transactions: every statement commits on its own.
    /// </summary>
    public abstract class DataSourceConnectionPool
    {
        private const int CACHE_SIZE = 500;

        protected abstract SqlCeConnection getConnectionFromDataSource();

        protected abstract SqlCeConnection getConnectionFromDataSource(string userid, string password);

        public DBConnection getConnection()
        {
            SqlCeConnection conn = getConnectionFromDataSource();
            conn.Open();
            return new DBConnection(conn, false, new DataCache(CACHE_SIZE), null);
        }

        /// <summary>
        /// The database file has no users, so this is the data source's own connection.
        /// </summary>
        public SqlCeConnection getConnection(string userid, string password)
        {
            return getConnectionFromDataSource();
        }
    }
}
