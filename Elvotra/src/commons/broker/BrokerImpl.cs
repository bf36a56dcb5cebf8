/*
 * Root broker that keeps a type name and a registry for finding other brokers. Each persistence
 * operation is virtual and throws NotImplementedException. A subclass such as DBBroker must
 * override the operations it supports, and calling one that is not overridden fails at run time.
 * getCached returns null whatever it is given.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.model;
using Elvotra.commons.exception;

namespace Elvotra.commons.broker
{
    public class BrokerImpl : Broker
    {
        /// <summary>
        /// Set by the constructor and afterwards only read, through getType.
        /// </summary>
        private String type;

        /// <summary>
        /// Stays null until setRegistry is called; getBroker needs it set first.
        /// </summary>
        private BrokerRegistry registry;


        public BrokerImpl(String type)
        {
            this.type = type;
        }

        public String getType()
        {
            return type;
        }

        public BrokerRegistry getRegistry()
        {
            return registry;
        }

        public void setRegistry(BrokerRegistry registry)
        {
            this.registry = registry;
        }

        protected Broker getBroker(String type)
        {
            // Looks up another broker by its type string through the registry. With no registry
            // set, this throws NullReferenceException.
            return registry.get(type);
        }

       

        public virtual void remove(Persistable aPersistable)
        {
            throw new NotImplementedException("BrokerImpl.remove() should not be called directly.");
        }

        public virtual void remove(Persistable aPersistable, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.remove() should not be called directly.");
        }


        public virtual void removeAll(List<Persistable> list, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.removeAll() should not be called directly.");
        }



        public virtual void removeAllByIds(List<Persistable> list, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.removeAllByIds() should not be called directly.");
        }



        public virtual void removeById(PersistentId aPersistentId, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.removeById() should not be called directly.");
        }

        /// <summary>
        /// There are two removeAllById overloads, one taking a PersistentId and one a Persistable.
        /// DBBroker overrides only the PersistentId one, so the Persistable one still throws there.
        /// </summary>
        public virtual void removeAllById(PersistentId aPersistentId, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.removeById() should not be called directly.");
        }
        

        

        public virtual void removeAllById(Persistable aPersistable, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.removeById() should not be called directly.");
        }



        public virtual Persistable retrieve(PersistentId aPersistentId)
        {
            throw new NotImplementedException("BrokerImpl.retrieve() should not be called directly.");
        }



        public virtual void store(Persistable aPersistable)
        {
            throw new NotImplementedException("BrokerImpl.store() should not be called directly.");
        }



        public virtual void store(Persistable aPersistable, /*NOSONAR*/  Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.store() should not be called directly.");
        }



        public virtual void storeAll(List<Persistable> list, /*NOSONAR*/ Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.storeAll() should not be called directly.");
        }



        public virtual void storeAll(PersistentList aPersistentList, /*NOSONAR*/  Object[] arguments)
        {
            throw new NotImplementedException("BrokerImpl.storeAll() should not be called directly.");
        }

        /// <summary>
        /// No cache is consulted, so a caller never gets a cached object from this class.
        /// </summary>
        public Persistable getCached(DataCache c, String type, PersistentId id)
        {
            return null;
        }
    }
}
