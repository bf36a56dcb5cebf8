/*
 * Wraps one SQL Server Compact connection and runs SQL text with positional values as commands,
 * optionally inside a transaction. Each call passes the SQL and schema through SQLRegex.formatSQL,
 * creates a command through prepare, which attaches the current transaction, and binds the values
 * as @param1, @param2 and so on. Writes return affected row counts. Reads either return an open
 * result set or iterator, or in retrieveAll convert rows through a DBBroker into Persistable
 * objects registered in the DataCache. begin, commit and rollback act only when the transaction
 * flag is set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Collections;
using Elvotra.commons.broker;
using Elvotra.commons.model;
using Elvotra.commons.util;
using System.Linq;

namespace Elvotra.commons.database
{
    public class DBConnection
    {
        private bool useTransaction;
        /// <summary>
        /// Static counters shared by every instance: one is incremented on construction, the other
        /// on a successful close().
        /// </summary>
        private static int noOfConnectionsUsed;
        private static int noOfConnectionsFreed;
        private SqlCeConnection connection;
        private DataCache dataCache;
        private string schema;
        /// <summary>
        /// Current transaction; while it is null, commands from prepare carry no transaction.
        /// </summary>
        private SqlCeTransaction tx;

        /// <summary>
        /// Takes an already created connection; the DataCache passed here is the one cleared when
        /// close() runs.
        /// </summary>
        public DBConnection(SqlCeConnection connection, bool useTxn, DataCache dataCache, string schema)
        {
            this.connection = connection;
            useTransaction = useTxn;
            noOfConnectionsUsed++;
            this.dataCache = dataCache;
            this.schema = schema;
        }

        /// <summary>
        /// Returns the ExecuteNonQuery count of affected rows; the command is disposed in finally
        /// whether the statement succeeds or throws.
        /// </summary>
        public int execute(String sql, object[] values)
        {
            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());
                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return stmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                close(stmt);
            }
        }

        /// <summary>
        /// Disposal errors are swallowed so this cleanup in a finally block cannot replace the
        /// result or exception already leaving the method.
        /// </summary>
        private void close(SqlCeCommand stmt)
        {
            try
            {
                if (stmt != null)
                    stmt.Dispose();
            }
            catch (Exception )
            {
            }
        }

        public int execute(String sql, List<string> values)
        {

            SqlCeCommand stmt = null;
			
            
            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());
                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return stmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                close(stmt);
            }
        }

        public Result executeProc(String procName, Object[] values)
        {
            return null;
        }

        public Result executeProc(String procName, List<string> values)
        {

            return null;
        }

        /// <summary>
        /// The command is not disposed here because the returned scrollable result set reads
        /// through it; the caller closes the result set, for example with close(SqlCeResultSet).
        /// </summary>
        public SqlCeResultSet retrieve(String sql, Object[] values)
        {
            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());

                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return stmt.ExecuteResultSet(ResultSetOptions.Scrollable);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens an updatable result set for retrievesql with values. The finally block then runs
        /// updateSql with secondValues on a new command and disposes it. That happens before the
        /// caller receives the result set, and also when retrieval throws.
        /// </summary>
        public SqlCeResultSet retrieveUpdateable(String retrievesql, String updateSql, Object[] values, Object[] secondValues)
        {
            SqlCeCommand stmt = null;
            try
            {
                string retriveString = SQLRegex.formatSQL(retrievesql, getSchema());
                stmt = prepare(retriveString);


                setValues(stmt, values);

                return stmt.ExecuteResultSet(ResultSetOptions.Updatable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                string updateString = SQLRegex.formatSQL(updateSql, getSchema());
                stmt = prepare(updateString);


                setValues(stmt, secondValues);
                stmt.ExecuteNonQuery();
                close(stmt);
            }
        }

        public SqlCeResultSet retrieve(String sql, List<string> values)
        {
            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());

                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return stmt.ExecuteResultSet(ResultSetOptions.Scrollable);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Converts rows to Persistable objects through getResult; max caps the number of rows
        /// read, and a negative max means no limit.
        /// </summary>
        public Result retrieveAll(String sql, Object[] values, DBBroker aDBBroker, int max, Persistable aPersistable)
        {
            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());

                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return getResult(stmt, aDBBroker, max, aPersistable);
                

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // getResult has read its rows and closed the result set.
                close(stmt);
            }
        }

        public Result retrieveAll(String sql, List<string> values, DBBroker aDBBroker, int max, PersistentObject aPersistentObject)
        {

            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());

                stmt = prepare(oracleSql);

                setValues(stmt, values);


                return getResult(stmt, aDBBroker, max, aPersistentObject);
                

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // getResult has read its rows and closed the result set.
                close(stmt);
            }
        }

        /// <summary>
        /// Returns a DBDataIterator holding the open result set, the broker and this connection;
        /// the command is left undisposed for it.
        /// </summary>
        public DataIterator retrieve(String sql, Object[] values, DBBroker aDBBroker)
        {
            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());

                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return getIterator(stmt, aDBBroker);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataIterator retrieve(String sql, List<string> values, DBBroker aDBBroker)
        {
            SqlCeCommand stmt = null;

            try
            {
                string oracleSql = SQLRegex.formatSQL(sql, getSchema());

                stmt = prepare(oracleSql);

                setValues(stmt, values);

                return getIterator(stmt, aDBBroker);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens a RepeatableRead transaction only when the connection uses transactions; commands
        /// prepared after this point join it through prepare.
        /// </summary>
        public void begin()
        {
            try
            {
                if (useTransaction)

                    tx = connection.BeginTransaction(System.Data.IsolationLevel.RepeatableRead);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void commit()
        {
            try
            {
                if (useTransaction)
                {
                    // CommitMode.Immediate makes SQL Server Compact flush the commit to disk
                    // before returning.
                    tx.Commit(CommitMode.Immediate);
                    // Later commands run outside the finished transaction.
                    tx = null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void rollback()
        {
            try
            {
                if (useTransaction)
                {
                    // tx is cleared after a rollback too, so prepare stops attaching the ended
                    // transaction and the next begin starts a new one.
                    tx.Rollback();
                    tx = null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
 
        protected void finalize()
        {
            close();
        }

        public SqlCeCommand prepare(String sql)
        {

            try
            {
                SqlCeCommand stmt = connection.CreateCommand();

                stmt.CommandText = sql;
                // Attaching tx places the command inside the transaction opened by begin(); with
                // tx null the command runs on its own.
                stmt.Transaction = tx;

                return stmt;                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void setValues(SqlCeCommand stmt, Object[] values)
        {
            // Positions are 1-based: values[0] becomes @param1.
            for (int i = 0; i < values.Count(); i++)
                setValue(stmt, values[i], i + 1);
        }

        private void setValues(SqlCeCommand stmt, List<string> values)
        {

            int i = 1;
            IEnumerator<string> it = values.GetEnumerator();
            while (it.MoveNext())
            {
                setValue(stmt, it.Current, i);
                i++;
            }
        }

        private void setValue(SqlCeCommand stmt, Object v, int index)
        {
            if (v == null)
            {
                stmt.Parameters.AddWithValue("@param" + index, DBNull.Value);
            }
            else if (v is DateTime)
            {
                // A default DateTime (1 January 0001) is stored as SQL NULL rather than as a date.
                if (v.Equals(new DateTime()))
                    stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.DateTime).Value =
                        System.Data.SqlTypes.SqlDateTime.Null;
                else
                    stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.DateTime).Value = v;

                
            }
            else if (v is Guid)
            {
                stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.UniqueIdentifier).Value = v;
            }
            else if (v is bool)
            {
                stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.Bit).Value = v;
            }
            else if (v is int)
            {
                stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.Int).Value = v;
            }
            else if (v is double)
            {
                stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.Float).Value = v;
            }
            else if (v is float)
            {
                stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.Float).Value = v;
            }
            else
            {
                stmt.Parameters.Add("@param" + index, System.Data.SqlDbType.NVarChar).Value = v;
            }

            // Prepare is called again after each parameter is added.
            stmt.Prepare();
        }

        private Result getResult(SqlCeCommand stmt, DBBroker aDBBroker, int max, Persistable aPersistable)
        {
            SqlCeResultSet resultSet = null;

            try
            {
                resultSet = stmt.ExecuteResultSet(ResultSetOptions.Scrollable);

                List<Persistable> objects = new List<Persistable>();
                bool hasMore = false;
                int count = 0;
                // A negative max means no limit; otherwise max > count is tested first and
                // short-circuits the Read. With max 2 and five rows, two rows are read and no
                // third Read runs, so hasMore keeps the true from the second Read. With max -1 the
                // loop ends when Read returns false, leaving hasMore false.
                while ((max < 0 || max > count) && (hasMore = resultSet.Read()))
                {
                    Persistable aPO = aDBBroker.convert(resultSet);
                    // A null from convert skips this setup but is still added to the list and
                    // counted toward max.
                    if (aPO != null)
                    {
                        aPO.setParent(aPersistable);
                        // Each loaded object is made clean, then registered in the DataCache under
                        // its full type name, then setRollBack is called, in that order.
                        aPO.makeCleanAll();
                        dataCache.register(aPO.GetType().FullName, aPO);
                        aPO.setRollBack();
                    }

                    objects.Add(aPO);
                    count++;
                }
                return new Result(objects, hasMore);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The result set is closed in every case, so only the converted objects outlive
                // this call.
                close(resultSet);
            }

        }

        private DBDataIterator getIterator(SqlCeCommand stmt, DBBroker aDBBroker)
        {
            try
            {
                return new DBDataIterator(stmt.ExecuteResultSet(ResultSetOptions.Scrollable), aDBBroker, this);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The cache is cleared before the connection closes; setting connection to null turns a
        /// second call into a no-op, so noOfConnectionsFreed is not counted twice.
        /// </summary>
        public void close()
        {
            if (connection != null)
            {
                dataCache.clear();

                try
                {
                    connection.Close();
                    connection = null;
                    noOfConnectionsFreed++;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        private void close(SqlCeConnection stmt)
        {
            try
            {
                if (stmt != null)
                    stmt.Close();
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Public so callers of retrieve can close the result set they were given; errors on close
        /// are ignored.
        /// </summary>
        public void close(SqlCeResultSet rs)
        {
            try
            {
                if (rs != null)
                    rs.Close();
            }
            catch (Exception )
            {
            }
        }

        public DataCache getDataCache()
        {
            return dataCache;
        }


        private string getSchema()
        {
            return schema;
        }
    }
}
