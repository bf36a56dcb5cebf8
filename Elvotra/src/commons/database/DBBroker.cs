/*
 * Runs persistence for one broker type against a pooled database connection. The SQL for each
 * operation is left to subclasses through the abstract insert, update, remove, select and convert
 * methods. Public store, remove and retrieve methods get a connection, begin a transaction where
 * they write, call the connection-taking overloads, then commit and close. Those overloads can
 * also be chained on one connection, so a whole object graph shares one transaction. New and dirty
 * flags on each Persistable decide whether a row is inserted, updated or left alone, and the flags
 * are cleared only after a commit. The count, exists and retrieveValue helpers read only the first
 * row of a result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Elvotra.commons.model;
using Elvotra.commons.broker;
using Elvotra.commons.exception;
using System.Data.SqlServerCe;
using Elvotra.business.constants;
using Elvotra.commons.util;

namespace Elvotra.commons.database {
    public abstract class DBBroker : BrokerImpl, DataMap {

        /// <summary>
        /// Null after construction. Only the accessors at the end of the class read or write it.
        /// </summary>
        private PersistentObject persistentObject;

        public DBBroker(string type) : base(type) {
            this.persistentObject = null;
        }

        /// <summary>
        /// Subclasses name the pool. Each public method here calls getConnection itself and closes
        /// what it gets.
        /// </summary>
        protected abstract DataSourceConnectionPool getDataSource();

        protected DBConnection getConnection() {
            return getDataSource().getConnection();
        }

        protected abstract void insert(DBConnection conn, Persistable aPersistable, Object[] arguments);

        protected abstract void update(DBConnection conn, Persistable aPersistable, Object[] arguments);

        protected abstract void remove(DBConnection conn, PersistentId aPersistentId, Object[] arguments);

        protected abstract void removeAllById(DBConnection conn, PersistentId aPersistentId, Object[] arguments);

        protected abstract void remove(DBConnection conn, Persistable aPersistable, Object[] arguments);

        /// <summary>
        /// The caller owns the connection: retrieve commits and closes it after this returns.
        /// </summary>
        protected abstract Persistable select(DBConnection conn, PersistentId aPersistentId, Object[] arguments);

        /// <summary>
        /// Abstract row converter that each subclass supplies; CodeDB forwards it to convertCode.
        /// </summary>
        public abstract Persistable convert(SqlCeResultSet rs);

        public override void store(Persistable aPersistable) {
            store(aPersistable, new object[0]);
        }

        public override void store(Persistable aPersistable, object[] arguments) {
            DBConnection conn = null;
            try {

                // An object with nothing dirty opens no connection, and its flags are left as they
                // were.
                if (aPersistable.isDirtyAny()) {
                    conn = getConnection();
                    conn.begin();
                    store(conn, aPersistable, arguments);
                    conn.commit();
                    conn.close();
                    // Nulling conn after close tells the finally block that the commit succeeded.
                    // Without it, a committed transaction would be rolled back and closed a second
                    // time.
                    conn = null;
                    // Flags are cleared only after the commit. If any step throws, the object
                    // stays dirty and a later store writes it again.
                    aPersistable.makeCleanAll();
                    aPersistable.setRollBack();
                }
            } finally {
                // A live connection reaches this point only when something threw before conn was
                // nulled, so the partial work is rolled back.
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }

        }

        public void store(DBConnection conn, Persistable aPersistable, object[] arguments) {

            // A null argument array is replaced by an empty one, so insert and update never
            // receive null.
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            // New objects are inserted even when not dirty. Existing objects are updated only when
            // their own fields changed, and a clean existing object goes straight to its children.
            if (aPersistable.isNew()) {
                insert(conn, aPersistable, theArguments);
                aPersistable.setRollBack();
            } else if (aPersistable.isDirtySelf()) {
                update(conn, aPersistable, theArguments);
                aPersistable.setRollBack();
            }
            // Children are stored after the parent's row, on the same connection and so in the
            // same transaction.
            storeChildren(conn, aPersistable, theArguments);
        }



        public void storeAll(List<Persistable> list) {
            storeAll(list, new object[0]);
        }

        /// <summary>
        /// Unlike store, this has no dirty check: an empty list still opens a connection and
        /// commits. Clean items still reach storeChildren.
        /// </summary>
        public override void storeAll(List<Persistable> aList, object[] arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                conn.begin();
                storeAll(conn, aList, arguments);
                conn.commit();
                conn.close();
                conn = null;

                // Items are cleaned only after the whole list has committed, so a failure anywhere
                // leaves every item dirty.
                foreach(Persistable p in aList)
                {
                    p.makeCleanAll();
                }
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }


        }

        public void storeAll(DBConnection conn, List<Persistable> aList, object[] arguments) {
            foreach (Persistable innerPersistable in aList) {
                // All items use the caller's connection, so the caller's transaction covers all of
                // them.
                store(conn, innerPersistable, arguments);
            }
        }

        public void storeAll(PersistentList aPersistentList) {
            storeAll(aPersistentList, new object[0]);
        }

        public override void storeAll(PersistentList aPersistentList, Object[] args) {
            DBConnection conn = null;
            try {
                if (aPersistentList.isDirtyAny()) {
                    conn = getConnection();
                    conn.begin();
                    storeAll(conn, aPersistentList, args);
                    conn.commit();
                    conn.close();
                    conn = null;
                    // The tracking is cleared only after the commit, so a failed store can be
                    // retried.
                    aPersistentList.makeCleanAll();
                }
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }
        }

        public void storeAll(DBConnection conn, PersistentList aPersistentList, Object[] arguments) {
            PersistentList aList = aPersistentList;
            // Serializes threads that store the same list instance through this method.
            lock (aList) {

                if ((aPersistentList.getRemovedList().Count > 0 ||
                                          aPersistentList.getAddedList().Count > 0 ||
                                          aPersistentList.getReplacedList().Count > 0)) {
                    // Removals run first, then inserts, then the replaced items. Replaced items go
                    // through store, so each is inserted or updated according to its own flags.
                    removeAll(conn, aPersistentList.getRemovedList(), arguments);
                    insertAll(conn, aPersistentList.getAddedList(), arguments);
                    storeAll(conn, aPersistentList.getReplacedList(), arguments);
                }
                // The list is left dirty: the caller cleans it once its transaction is committed.
            }
        }

        public void removeById(PersistentId aPersistentId) {
            removeById(aPersistentId, new object[0]);
        }

        public override void removeById(PersistentId aPersistentId, object[] arguments) {

            // Same transaction pattern as store: begin, work, commit, close and null, with
            // rollback in the finally if anything throws.
            Object[] theArguments = (arguments == null) ? new Object[0] : arguments;
            DBConnection conn = null;
            try {
                conn = getConnection();
                conn.begin();
                remove(conn, aPersistentId, theArguments);
                conn.commit();
                conn.close();
                conn = null;
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }
        }

        public override void removeAllById(PersistentId aPersistentId, Object[] arguments) {

            Object[] theArguments = (arguments == null) ? new Object[0] : arguments;
            DBConnection conn = null;
            try {
                conn = getConnection();
                conn.begin();
                removeAllById(conn, aPersistentId, theArguments);
                conn.commit();
                conn.close();
                conn = null;
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }
        }
        public void removeAllByIds(List<Persistable> aList) {
            removeAllByIds(aList, new Object[0]);
        }

        public override void removeAllByIds(List<Persistable> aList, Object[] arguments)
        {
            DBConnection conn = null;
            try {
                conn = getConnection();
                conn.begin();
                removeAllByIds(conn, aList, arguments);
                conn.commit();
                conn.close();
                conn = null;
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }
        }

        public override void remove(Persistable aPersistable) {
            remove(aPersistable, new object[0]);
        }

        public override void remove(Persistable aPersistable, Object[] arguments) {
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            DBConnection conn = null;
            try {
                // An object that was never inserted has no row to delete, so no connection is
                // opened for it.
                if (!aPersistable.isNew()) {
                    conn = getConnection();
                    conn.begin();
                    // Only the id is passed, so the subclass's id-based remove does the delete
                    // rather than the Persistable overload.
                    remove(conn, aPersistable.getId(), theArguments);
                    conn.commit();
                    conn.close();
                    conn = null;
                }
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }
        }


        public void removeAll(List<Persistable> aList) {
            removeAll(aList, new object[0]);
        }

        public override void removeAll(List<Persistable> aList, Object[] arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                conn.begin();
                removeAll(conn, aList, arguments);
                conn.commit();
                conn.close();
                conn = null;
            } finally {
                if (conn != null) {
                    conn.rollback();
                    conn.close();
                }
            }
        }

        public void removeAll(DBConnection conn, List<Persistable> aList, object[] arguments) {
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            foreach (Persistable innerPersistable in aList) {
                if (!innerPersistable.isNew()) {
                    // Children are removed before their parent, in the same transaction.
                    removeChildren(conn, innerPersistable, theArguments);
                    remove(conn, innerPersistable, theArguments);
                }
            }
        }



        public void updateAll(DBConnection conn, List<Persistable> aList, Object[] arguments) {
            foreach (Persistable innerPersistable in aList) {
                // Every item is updated regardless of its new or dirty flags. The arguments are
                // passed through unchanged, including null.
                update(conn, innerPersistable, arguments);
                innerPersistable.setRollBack();
                storeChildren(conn, innerPersistable, arguments);
            }
        }



        public void insertAll(DBConnection conn, List<Persistable> aList, Object[] arguments) {
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            foreach (Persistable innerPersistable in aList) {
                insert(conn, innerPersistable, theArguments);
                innerPersistable.setRollBack();
                storeChildren(conn, innerPersistable, arguments);
            }
        }


        public void removeAllByIds(DBConnection conn, List<Persistable> list, Object[] arguments) {
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            // The foreach casts each list element to PersistentId, so the items passed in must
            // also implement PersistentId; otherwise InvalidCastException is thrown.
            foreach (PersistentId innerPersistentId in list) {
                remove(conn, innerPersistentId, theArguments);
            }
        }

        public override Persistable retrieve(PersistentId aPersistentId) {
            return retrieve(aPersistentId, new object[0]);
        }

        public Persistable retrieve(PersistentId aPersistentId, object[] arguments) {
            object[] unusedValue = (arguments == null) ? new object[0] : arguments;
            DBConnection conn = null;
            try {
                // Reads run without begin. The finally still commits and closes, after select has
                // produced the value to return.
                conn = getConnection();
                return select(conn, aPersistentId, unusedValue);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        /*   execute a query join and fill in the 
            base level object given by the persistentObject implementation.
        */
        public List<Persistable> retrieveAll(String sql, Object[] arguments, DBBroker aDBBroker, PersistentObject aPersistentObject) {
            // A null argument array becomes empty here; the List<String> overload below has no
            // such check.
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            DBConnection conn = null;
            try {
                conn = getConnection();
                Result resultValue = conn.retrieveAll(sql,
                    theArguments, aDBBroker, -1, aPersistentObject);
                return resultValue.getList();
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public List<Persistable> retrieveAll(String sql, List<String> arguments, DBBroker aDBBroker, PersistentObject aPersistentObject) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                Result resultValue = conn.retrieveAll(sql, arguments, aDBBroker, -1, aPersistentObject);
                return resultValue.getList();
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public List<Persistable> retrieveAll(DBConnection conn, String sql, List<string> arguments, DBBroker aDBBroker, PersistentObject aPersistentObject) {
            Result resultValue = conn.retrieveAll(sql, arguments, aDBBroker, -1, aPersistentObject);
            return resultValue.getList();
        }
        protected String convertReport(SqlCeResultSet rs) { return null; }

        public List<Persistable> retrieveAll(DBConnection conn, String sql, object[] arguments, DBBroker aDBBroker, PersistentObject aPersistentObject)
        {
            Result resultValue = conn.retrieveAll(sql,
                arguments, aDBBroker, -1, aPersistentObject);
            return resultValue.getList();
        }



        public DataIterator retrieve(String sql, object[] arguments, DBBroker aDBBroker) {
            object[] theArguments = (arguments == null) ? new object[0] : arguments;
            // The connection obtained here is not closed by this method, and the returned iterator
            // is used after this call returns.
            return getConnection().retrieve(sql, theArguments, aDBBroker);
        }

        public DataIterator retrieve(String sql, List<String> arguments, DBBroker aDBBroker) {
            // ToArray gives a string[], passed as object[] through array covariance. Storing a
            // non-string into that array throws ArrayTypeMismatchException.
            return getConnection().retrieve(sql, arguments.ToArray(), aDBBroker);
        }

        public void execute(String sql, object[] arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                // There is no begin or rollback: the finally commits and closes whether or not
                // execute throws.
                conn.execute(sql, arguments);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public void execute(String sql, List<string> arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                conn.execute(sql, arguments);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }


        public int count(String sql, object[] arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                return count(conn, sql, arguments);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public int count(DBConnection conn, String sql, object[] arguments) {
            SqlCeResultSet results = null;
            try {
                results = conn.retrieve(sql, arguments);
                int count = 0;
                // Reads column 0 of the first row as an Int32. For example, a first row whose
                // first column holds 3 gives 3, and no rows gives 0.
                if (results.ReadFirst()) {
                    count = results.GetInt32(0);
                }
                return count;
            } catch (System.Exception e) {
                throw e;
            } finally {
                // This inner finally commits and closes the result set through the connection.
                // When called from count(sql, arguments), the outer finally then commits and
                // closes the connection itself.
                conn.commit();
                conn.close(results);
            }
        }

        public bool exists(String sql, object[] arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                return exists(conn, sql, arguments);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public Object retrieveValue(String sql, object[] arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                return retrieveValue(conn, sql, arguments);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public Object retrieveValue(DBConnection conn, String sql, object[] arguments) {
            SqlCeResultSet results = null;
            try {
                results = conn.retrieve(sql, arguments);
                if (results.ReadFirst()) {
                    // A SQL NULL comes back as DBNull.Value here, while a null return means no row
                    // was returned.
                    return results.GetValue(0);
                }
                return null;
            } catch (System.Exception e) {
                throw e;
            } finally {
                conn.commit();
                conn.close(results);
            }
        }

        public bool exists(DBConnection conn, String sql, object[] arguments) {
            SqlCeResultSet results = null;
            try {
                results = conn.retrieve(sql, arguments);
                // True when the query returns at least one row; none of the row's values are read.
                return results.ReadFirst();
            } catch (System.Exception e) {
                throw e;
            } finally {
                conn.commit();
                conn.close(results);
            }
        }

        public bool exists(String sql, List<string> arguments) {
            DBConnection conn = null;
            try {
                conn = getConnection();
                return exists(conn, sql, arguments);
            } finally {
                if (conn != null) {
                    conn.commit();
                    conn.close();
                }
            }
        }

        public bool exists(DBConnection conn, String sql, List<string> arguments) {
            SqlCeResultSet results = null;
            try {
                results = conn.retrieve(sql, arguments);
                return results.ReadFirst();
            } catch (System.Exception e) {
                throw e;
            } finally {
                conn.commit();
                conn.close(results);
            }
        }

        /// <summary>
        /// Hook for subclasses to write dependent objects. It runs after the parent's insert or
        /// update on the same connection, and does nothing by default.
        /// </summary>
        protected virtual void storeChildren(DBConnection conn, Persistable aPersistable, Object[] arguments) {
        }

        /// <summary>
        /// Has an empty body; removeAll calls it before each delete.
        /// </summary>
        protected void removeChildren(DBConnection conn, Persistable aPersistable, Object[] arguments) {
        }

        public PersistentObject getPersistentObject() {
            return persistentObject;
        }

        public void setPersistentObject(PersistentObject anobject) {
            this.persistentObject = anobject;
        }
    }
}
