/*
 * Wraps a SQL Server CE result set as a forward-only iterator that turns each row into a
 * Persistable through the DBBroker. hasNext reads ahead one row and caches it in record. next
 * returns that cached row and clears the cache, so repeated hasNext calls do not skip rows. When
 * the rows run out or reading fails, the result set and connection are closed.
 */
namespace Elvotra.commons.database
{
    using Elvotra.commons.model;
    using Elvotra.commons.util;
    using System;
    using System.Data.SqlServerCe;

    internal class DBDataIterator : DataIterator
    {
        private SqlCeResultSet aResultSet;
        private object record = null;
        private DBBroker aDBBroker;
        private DBConnection aDBConnection;

        public DBDataIterator(SqlCeResultSet aResultSet, DBBroker aDBBroker, DBConnection aDBConnection)
        {
            this.aResultSet = aResultSet;
            this.aDBBroker = aDBBroker;
            this.aDBConnection = aDBConnection;
        }


        /// <summary>
        /// next also works without a preceding hasNext, because it reads a row itself when none is
        /// cached.
        /// </summary>
        public bool hasNext()
        {
            return (getNext() != null);
        }

        public object next()
        {
            object anObject;

            anObject = getNext();
            this.record = null;
            
            return anObject;
        }

        /// <summary>
        /// The result set is closed through the connection before the connection itself. Each is
        /// set to null afterwards, so a second release does nothing.
        /// </summary>
        public void release()
        {
            try
            {
                if (aResultSet != null)
                {
                    aDBConnection.close(this.aResultSet);
                    this.aResultSet = null;
                }

                if (aDBConnection != null)
                {
                    this.aDBConnection.close();
                    this.aDBConnection = null;
                }
            }
            catch (System.Exception se)
            {
                throw se;
            }
        }

        public void remove()
        {
            throw new NotImplementedException("DBDataIterator:remove() should not be called.");
        }

        /// <summary>
        /// A new row is read only when none is cached. Each built object is marked clean and given
        /// a rollback point, so it starts with no pending changes. After release the result set is
        /// null, so later calls return null without touching the database.
        /// </summary>
        private object getNext()
        {
            Persistable anObject = null;

            try
            {
                if ((this.record == null) && (this.aResultSet != null))
                {
                    if (this.aResultSet.Read())
                    {
                        anObject = buildRecord(this.aResultSet);
                        this.record = anObject;

                        if (anObject != null)
                        {
                            anObject.makeCleanAll();
                            anObject.setRollBack();
                        }
                    }
                    else
                    {
                        this.release();
                    }
                }
            }
            catch (System.Exception e)
            {
                this.release();
                throw e;
            }

            return this.record;
        }

        protected Persistable buildRecord(SqlCeResultSet rs)
        {
            Persistable anObject;
            anObject = aDBBroker.convert(rs);

            return anObject;
        }
    }
}
