using Elvotra.commons.exception;
using Elvotra.commons.broker;
using Elvotra.commons.database;
using System.Collections.Generic;

namespace Elvotra.commons.model
{
    /// <summary>
    /// A stored domain object with a parent link, brokers, an id, dirty state and rollback.
    /// </summary>
    public interface Persistable : Mutable, Similar
    {

        // Method to get teh parent of a Persistent object:

        Persistable getParent();

        /// <summary>
        /// A persistable can hold several brokers, and getBroker returns one of them.
        /// </summary>
        void addBroker(Broker broker);
        LinkedList<Broker> getBrokers();
        Broker getBroker();

        /** Store this persistable according to the configured storage.
         * If the primary key of the instance is not set the object will be
         * inserted into the db after preparing the primary key.
         * If the primary key is set the object is presumed to exit in the db
         * and a db update will be performed.
         * @throws ProcessingException if some problem occured.
         */
        void store();

        void remove();

        void setParent(Persistable aPersistable);

        /// <summary>
        /// The id decides between insert and update in store(), so setting an id by hand turns an
        /// insert into an update.
        /// </summary>
        PersistentId getId();
        void setId(PersistentId id);

        /** return true if this object has not already been saved.
        */
        bool isNew();

        Persistable copy();


        /** Roll back all chnages made to the persistanble by returning
         *  it to its original values.
         * @throws ProcessingException if the rollback have not been prepared.
         */
        void setRollBack();
        void rollBack();

    }
}
