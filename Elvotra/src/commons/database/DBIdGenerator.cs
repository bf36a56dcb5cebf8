/*
 * Keeps a sequence name and a database connection for producing ids through the IdGenerator
 * interface.
 */
namespace Elvotra.commons.database
{
    using System;
    using Elvotra.commons.exception;
    using System.Runtime.CompilerServices;

    class DBIdGenerator : IdGenerator
    {
        string sequenceName;
        DBConnection connection;

        public DBIdGenerator(String sequenceName, DBConnection con)
        {
            this.sequenceName = sequenceName;
            connection = con;
        }

        /// <summary>
        /// Synchronized makes concurrent calls on one instance run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getNextId()
        {
            return 0;
        }
    }
}
