/*
 * Supplies SQL Server Compact connections for the base DataSourceConnectionPool through its
 * protected overrides. The single instance reads the database file path once, when the class is
 * first used. Each parameterless request checks that the file exists and returns a new, unopened
 * SqlCeConnection pointed at it. Otherwise it throws ApplicationException.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Data.SqlServerCe;
using Elvotra.commons.database;
using Elvotra.business.util;

namespace Elvotra.commons.brokerimpl
{
    public partial class ElvotraDatasourceConnectionPool : DataSourceConnectionPool
    {
        private string sdf;
        /// <summary>
        /// Because of eager static initialization, Utilities.getDatabase runs once and the path
        /// stays fixed for the life of the process.
        /// </summary>
        private static ElvotraDatasourceConnectionPool instance = new ElvotraDatasourceConnectionPool();

        private ElvotraDatasourceConnectionPool()
        {
            sdf = Utilities.getDatabase();
        }

        public static ElvotraDatasourceConnectionPool getInstance()
        {
            return instance;
        }

        protected override SqlCeConnection getConnectionFromDataSource()
        {
            return getSqlCeConnection();
        }

        protected override SqlCeConnection getConnectionFromDataSource(string userid, string password)
        {
            // The credentials overload forwards to getConnection and does not use the sdf path
            // here.
            return getConnection(userid, password);
        }

        /// <summary>
        /// Synchronized locks the instance, so concurrent callers are served one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private SqlCeConnection getSqlCeConnection()
        {
            try
            {
                SqlCeConnection conn = null;
                // The file check runs on every call, so a file removed after startup produces
                // "Database Not available".
                if ((System.IO.File.Exists(sdf)))
                {
                    // The connection is returned unopened; the caller opens and disposes it.
                    conn = new SqlCeConnection();
                    conn.ConnectionString = "Data Source =" + sdf;
                    return conn;
                }
                else
                {

                    throw new System.ApplicationException("Database Not available");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
