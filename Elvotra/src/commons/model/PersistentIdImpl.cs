/*
 * Holds a composite key as an ordered list of parts. Constructors build it from one to four parts,
 * copy another id's parts, or wrap a given list. toString, hashCode and equals all work over the
 * parts in order. They are ordinary methods, not overrides of ToString, GetHashCode or Equals, so
 * .NET collections and string formatting do not call them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using Elvotra.commons.model;

namespace Elvotra.commons.model
{
    public class PersistentIdImpl : PersistentId
    {
        private List<Object> ids;


        public PersistentIdImpl()
        {
            this.ids = new List<Object>();
        }

        public PersistentIdImpl(PersistentId id)
            : this()
        {
            // Throws InvalidCastException for any other PersistentId implementation. The parts are
            // copied into a new list, so later adds do not affect the source, but the part objects
            // themselves are shared.
            IEnumerator it = ((PersistentIdImpl)id).ids.GetEnumerator();
            while (it.MoveNext())
            {
                ids.Add(it.Current);
            }
        }

        public PersistentIdImpl(Object id1) : this()
        {
            ids.Add(id1);
        }

        public PersistentIdImpl(Object id1, Object id2)
            : this(id1)
        {
            ids.Add(id2);
        }

        public PersistentIdImpl(Object id1, Object id2, Object id3)
            : this(id1, id2)
        {
            ids.Add(id3);
        }

        public PersistentIdImpl(Object id1, Object id2, Object id3, Object id4)
            : this(id1, id2, id3)
        {
            ids.Add(id4);
        }

        public PersistentIdImpl(List<Object> ids)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to that list
            // show up in this id.
            this.ids = ids;
        }

        /// <summary>
        /// Joins the parts with "-", e.g. (7, "A") gives "7-A" and an empty id gives "". A null
        /// part adds nothing, so (1, null, 3) gives "1--3".
        /// </summary>
        public String toString()
        {
            IEnumerator it = ids.GetEnumerator();
            StringBuilder b = new StringBuilder();

            if (it.MoveNext())
            {
                b.Append(it.Current);
                while (it.MoveNext())
                {
                    b.Append("-").Append(it.Current);
                }
            }

            return b.ToString();
        }

        public Object getId(int pos)
        {
            // A position past the end returns null; a negative position still reaches the list
            // indexer and throws.
            if (pos >= ids.Count)
            {
                return null;
            }

            return ids[pos];
        }

        public int getSize()
        {
            return ids.Count;
        }

        public IEnumerator getIds()
        {
            return ids.GetEnumerator();
        }

        public int hashCode()
        {
            // use it as this class will eventually be a key. Built from the parts, so equal ids
            // hash alike.
            int hash = 17;
            // For a single part whose hash is 5 this gives 17*31+5 = 532. Changing the order of
            // the parts changes the hash.
            foreach (Object id in ids)
                hash = hash * 31 + (id == null ? 0 : id.GetHashCode());
            return hash;
        }




        /// <summary>
        /// An id with no non-null part equals only itself.
        /// </summary>
        public bool equals(Object o)
        {
            if (this == o)
            {
                return true;
            }

            bool isEqual = false;

            // The runtime types must match exactly, so an instance of a subclass never equals a
            // PersistentIdImpl.
            if (o != null && this.GetType() == o.GetType())
            {
                PersistentIdImpl pid = (PersistentIdImpl)o;
                if (pid.hasValue() && this.hasValue())
                {
                    // SequenceEqual compares part by part using default equality, so (1, 2) and
                    // (2, 1) are not equal.
                    isEqual = ids.SequenceEqual(pid.ids);
                }
            }

            return isEqual;
        }

        public Boolean hasValue()
        {
            // True when at least one part is non-null; an empty id gives false.
            return ids.Exists(delegate(Object id) { return id != null; });
        }

        public Object getFirstId()
        {
            // Returns null both when the part is missing and when it is null, so callers cannot
            // tell the two apart.
            if (ids.Count <= 0)
            {
                return null;
            }

            return ids[0];
        }

        public Object getSecondId()
        {
            if (ids.Count <= 1)
            {
                return null;
            }

            return ids[1];
        }

        public Object getThirdId()
        {
            if (ids.Count <= 2)
            {
                return null;
            }

            return ids[2];
        }

        public Object getFourthId()
        {
            if (ids.Count <= 3)
            {
                return null;
            }

            return ids[3];
        }

    }
}
