/*
 * Runs a fixed SQL query with fixed arguments on a pooled connection and maps the rows through the
 * DBBroker into a Result. Each load call takes its own connection and closes it in the finally
 * block. Errors from closing are swallowed, so they cannot replace the query's result or
 * exception.
 */
namespace Elvotra.commons.database
{
    using Elvotra.commons.broker;
    using Elvotra.commons.model;

    internal class DataLoaderImpl : DataLoader
    {
        private DataSourceConnectionPool connectionPool;
        private string sql;
        private object[] arguments;
        private DBBroker dataMap;

        public DataLoaderImpl(DataSourceConnectionPool connectionPool, string sql, object[] args, DBBroker map)
        {
            this.connectionPool = connectionPool;
            this.sql = sql;
            this.arguments = args;
            this.dataMap = map;
        }

        /**
         * load data return a result.
         */
        public Result load(Persistable aPersistentObject)
        {
            // Differs from load() only in handing aPersistentObject to retrieveAll instead of
            // null.
            DBConnection je = null;
            
            try
            {
                je = connectionPool.getConnection();
                // The Result is produced before finally runs, so the connection is closed only
                // after retrieveAll has returned it.
                return je.retrieveAll(this.sql, this.arguments, dataMap, -1, aPersistentObject);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                try
                {
                    if (je != null)
                    {
                        je.close();
                    }
                }
                catch (System.Exception e)
                {
                    // ignore.
                }
            }
        }


        /// <summary>
        /// Same steps as the overload above, with null in place of an existing object.
        /// </summary>
        public Result load()
        {
            DBConnection je = null;

            try
            {
                je = connectionPool.getConnection();
                return je.retrieveAll(this.sql, this.arguments, dataMap, -1, null);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                try
                {
                    if (je != null)
                    {
                        je.close();
                    }
                }
                catch (System.Exception e)
                {
                    // ignore.
                }
            }
        }
    }
}
