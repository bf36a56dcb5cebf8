/*
 * Gives model objects an id, a parent, an ordered list of brokers and an undo snapshot. store and
 * remove go through the first broker added. rollBack uses reflection to copy back every field
 * declared from the concrete class down to, but not including, PersistentObject, and then cleans
 * the object. The same walk over the fields finds the non-null PersistentList children, which
 * areChildrenDirty and makeChildrenClean pass the call on to.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Elvotra.commons.broker;

namespace Elvotra.commons.model
{
    /// <summary>
    /// Base of every persistent model object. An object is new until setRollBack has taken a
    /// snapshot of it, which every store and load does; rollBack returns it to that snapshot. The
    /// child PersistentList fields of a subclass count as its children for the dirty state.
    /// </summary>
    public abstract class PersistentObject : MutableImpl, Persistable
    {
        private Persistable parent;
        private PersistentId id;
        private PersistentObject rollBackCopy;
        /// <summary>
        /// Brokers are kept in the order they were added, and the first one is the one that store
        /// and remove use.
        /// </summary>
        private LinkedList<Broker> brokers = new LinkedList<Broker>();

        public PersistentObject()
        {
        }

        public Persistable getParent()
        {
            return parent;
        }

        public void setParent(Persistable aPersistable)
        {
            parent = aPersistable;
        }

        public PersistentId getId()
        {
            return id;
        }

        public void setId(PersistentId id)
        {
            this.id = id;
        }

        public void addBroker(Broker broker)
        {
            brokers.AddLast(broker);
        }

        public LinkedList<Broker> getBrokers()
        {
            return brokers;
        }

        public Broker getBroker()
        {
            // This gives null when no broker was added, so store and remove then throw
            // NullReferenceException.
            return brokers.Count == 0 ? null : brokers.First.Value;
        }

        public void store()
        {
            getBroker().store(this);
        }

        public void remove()
        {
            getBroker().remove(this);
        }

        public bool isNew()
        {
            return rollBackCopy == null;
        }

        public Persistable copy()
        {
            // MemberwiseClone is shallow: the copy shares the id, parent, broker list and child
            // lists with the original. Its snapshot link is cleared so that snapshots do not
            // chain.
            PersistentObject aCopy = (PersistentObject)MemberwiseClone();
            aCopy.rollBackCopy = null;
            return aCopy;
        }

        public void setRollBack()
        {
            // The snapshot is shallow, so rollBack undoes only field reassignments, not changes
            // made inside a child list or another referenced object.
            rollBackCopy = (PersistentObject)copy();
        }

        protected Persistable getRollBack()
        {
            return rollBackCopy;
        }

        /// <summary>
        /// Restores the subclass fields from the snapshot and leaves the object clean.
        /// </summary>
        public virtual void rollBack()
        {
            if (rollBackCopy == null)
                throw new InvalidOperationException("No rollback has been prepared");
            // ownFields stops before PersistentObject, so the id, parent, brokers and snapshot
            // stay as they are and the object keeps its current id.
            foreach (FieldInfo field in ownFields())
                field.SetValue(this, field.GetValue(rollBackCopy));
            makeClean();
        }

        public bool sameAs(object o)
        {
            // Reference identity is checked first, then equal ids, so an object with no id matches
            // only itself.
            return o == this || (o is Persistable && id != null && id.equals(((Persistable)o).getId()));
        }

        protected override bool areChildrenDirty()
        {
            foreach (PersistentList aList in childLists())
                if (aList.isDirtyAny())
                    return true;
            return false;
        }

        protected override void makeChildrenClean()
        {
            foreach (PersistentList aList in childLists())
                aList.makeCleanAll();
        }

        private List<FieldInfo> ownFields()
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            // The walk goes from the concrete type up through its base types. DeclaredOnly keeps
            // each field in the list once, under the type that declares it. For C deriving from B
            // deriving from PersistentObject, the fields of C come first, then those of B.
            for (Type type = GetType(); type != typeof(PersistentObject); type = type.BaseType)
                fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fields;
        }

        private List<PersistentList> childLists()
        {
            List<PersistentList> lists = new List<PersistentList>();
            foreach (FieldInfo field in ownFields())
                if (typeof(PersistentList).IsAssignableFrom(field.FieldType) && field.GetValue(this) != null)
                    lists.Add((PersistentList)field.GetValue(this));
            return lists;
        }
    }
}
