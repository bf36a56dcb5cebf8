using System;
using Elvotra.commons.model;
using Elvotra.commons.search;
using Elvotra.commons.exception;
using Elvotra.commons.database;
using System.Collections.Generic;

namespace Elvotra.commons.broker
{
    /// <summary>
    /// Storage contract shared by every typed broker; each persistable is read and written through
    /// one of these.
    /// </summary>
    public interface Broker 
    {

        /** Return the type of this broker. This type must be unique in
         * an application and is used to survive serializations.
         * The string will normally correspond to the name of a database
         * table but it can be anything.
         */
        String getType();

        void store( Persistable  aPersistable);
        /// <summary>
        /// The Object[] overloads pass their arguments through to the concrete broker, and only
        /// that broker decides what they mean.
        /// </summary>
        void store( Persistable aPersistable , Object[] arguments);

        void storeAll( List<Persistable> list, Object[] arguments );
        /// <summary>
        /// storeAll accepts either a plain list or a PersistentList, and both forms take the same
        /// arguments array.
        /// </summary>
        void storeAll( PersistentList aPersistentList , Object[] arguments);
        void removeAll( List<Persistable> list, Object[] arguments );
        void remove(Persistable aPersistable);
        void remove( Persistable aPersistable , Object[] arguments);


        void removeById(PersistentId aPersistentId, Object[] arguments);

        void removeAllById(PersistentId aPersistentId , Object[] arguments);

        /** remove all objects of this type from the broker that are identified by the list
         *  list of ids. @param list of ids of the objects to be removed.
         *  @throws ExceptionException if some problem occur. */
        void removeAllByIds( List<Persistable> list , Object[] arguments);
       

        /**Retrieve a persistent object from storage.
         * @param aPersistentId the persitent id of the object to retrieve.
         * @return a fully populated persistent object (or null if the id is not know.
         * @throws ExceptionException if some problem occur. */
        Persistable retrieve(PersistentId aPersistentId);
    }
}
