/*
 * Holds a list of persistable objects and records what changed since the last clean: items added,
 * and items removed that were already there before. The backing list can start empty, be given
 * directly, or be filled lazily, when getPopulatedList calls the DataLoader once and passes it the
 * owner set through set(). Most reading and editing methods go through getPopulatedList. Adding or
 * removing marks the list dirty through makeDirty, and a loaded list also counts as dirty when any
 * item is dirty. Methods marked Synchronized lock on the instance, so those calls on one list run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Elvotra.commons.broker;
using System.Text;

namespace Elvotra.commons.model
{
    internal class PersistentListImpl : MutableImpl, PersistentList
    {
        /// <summary>
        /// The current items; replaced by the loader's result on the first load.
        /// </summary>
        private List<Persistable> list;
        /// <summary>
        /// Items taken out that were present before the last clean; an item both added and removed
        /// since then never appears here.
        /// </summary>
        private List<Persistable> removedItems;
        /// <summary>
        /// Items put in since the last clean that were not waiting in removedItems at the time.
        /// </summary>
        private List<Persistable> addedItems;
        private List<Persistable> updatedItems;
        private DataLoader dataLoader;
        /// <summary>
        /// False means the loader has not run yet; getPopulatedList loads only when this is false
        /// and a loader is set.
        /// </summary>
        private bool dataLoaded;
        /// <summary>
        /// The owner passed to dataLoader.load; set only through set().
        /// </summary>
        private Persistable aPersistentObject;
        public PersistentListImpl()
            : this(new List<Persistable>())
        {
        }

        /// <summary>
        /// Uses the given list itself rather than a copy, so later changes the caller makes to it
        /// show up here without entering the change lists.
        /// </summary>
        public PersistentListImpl(List<Persistable> list)
        {
            this.list = list;
            removedItems = new List<Persistable>();
            updatedItems = new List<Persistable>();
            addedItems = new List<Persistable>();
            dataLoaded = true;
        }
        /// <summary>
        /// Starts empty and unloaded, so the first access through getPopulatedList fills it from
        /// the loader.
        /// </summary>
        public PersistentListImpl(DataLoader loader): this()
        {
            dataLoader = loader;
            dataLoaded = false;
        }
        /// <summary>
        /// Each item is duplicated with copy(). A copy whose source item was in the added list is
        /// recorded as added here too, so a later store still inserts it. The removed items are
        /// copied into a list of the copy's own.
        /// </summary>
        protected PersistentListImpl(PersistentList aPersistentList)
        {
            list = new List<Persistable>();
            // The source must be a PersistentListImpl, or these casts throw InvalidCastException.
            // The copy keeps the same loader and loaded flag, and the source's backing list is
            // read without loading it, so an unloaded source gives an empty copy that is still
            // marked unloaded.
            dataLoader = ((PersistentListImpl)aPersistentList).dataLoader;
            dataLoaded = ((PersistentListImpl)aPersistentList).dataLoaded;
            removedItems = new List<Persistable>();
            removedItems.AddRange(((PersistentListImpl)aPersistentList).removedItems);
            addedItems = new List<Persistable>();
            IEnumerator<Persistable> i = ((PersistentListImpl)aPersistentList).list.GetEnumerator();
            while (i.MoveNext())
            {
                Persistable p = i.Current;
                Persistable p1 = p.copy();
                // Membership is checked with the source's own item before copying, and the new
                // copy is what gets recorded.
                if (((PersistentListImpl)aPersistentList).addedItems.Contains(p))
                {
                    addedItems.Add(p1);
                }
                list.Add(p1);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void add(Persistable aPersistable)
        {
            // Null is ignored and leaves the dirty flag alone; otherwise myAdd decides whether the
            // item counts as added, as a restored removal or as a replacement.
            if (aPersistable != null)
            {
                myAdd(aPersistable);
                makeDirty();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addAll(List<Persistable> collection)
        {
            IEnumerator<Persistable> i = collection.GetEnumerator();
            while (i.MoveNext())
            {
                Persistable p = i.Current;
                if (p != null)
                {
                    myAdd(p);
                }
            }
            // The list is marked dirty even when nothing was added, for example with an empty
            // collection.
            makeDirty();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool remove(Persistable aPersistable)
        {
            if (aPersistable == null)
                return false;
            bool r = myRemove(aPersistable);
            if (r)
            {
                makeDirty();
            }

            return r;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool removeAll(List<Persistable> collection)
        {
            bool r = false;
            IEnumerator<Persistable> i = collection.GetEnumerator();
            while (i.MoveNext())
            {
                Persistable p = i.Current;
                if (p != null)
                {
                    bool b = myRemove(p);
                    // b is computed before this line, so every item reaches myRemove even after an
                    // earlier one matched; r ends true if any removal succeeded.
                    r = (r ? true : b);
                }
            }
            if (r)
            {
                makeDirty();
            }
            return r;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeAll()
        {
            // Loads first so that loaded items get recorded as removed. Example: with A loaded and
            // B added since the last clean, A goes into removedItems, B is just dropped from
            // addedItems, and the list ends empty.
            if (getPopulatedList().Count > 0)
            {
                IEnumerator<Persistable> i = list.GetEnumerator();
                while (i.MoveNext())
                {
                    Persistable p = i.Current;
                    bool r = addedItems.Remove(p);
                    if (!r)
                    {
                        removedItems.Add(p);
                    }
                }
                getPopulatedList().Clear();
                makeDirty();
            }
        }

        public List<Persistable> getUnmodifableList()
        {
            // Returns the loaded backing list itself, not a wrapper, so edits made through it skip
            // the added and removed tracking.
            return getPopulatedList();
        }

        /// <summary>
        /// Hands back a new list holding the items of the backing list, loaded if needed.
        /// </summary>
        public List<Persistable> getModifableListCopy()
        {
            List<Persistable> number0 = new List<Persistable>();
            number0.AddRange(getPopulatedList());
            return number0;
        }

        /// <summary>
        /// This getter and getAddedList return the live change lists, not copies.
        /// </summary>
        public List<Persistable> getRemovedList()
        {
            return removedItems;
        }

        public List<Persistable> getAddedList()
        {
            return addedItems;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Persistable> getReplacedList()
        {
            // Collects the items in the backing list that were not added since the last clean; it
            // does not trigger a load.
            List<Persistable> replacedList = new List<Persistable>();
            IEnumerator<Persistable> i = list.GetEnumerator();
            while (i.MoveNext())
            {
                Persistable p = i.Current;
                if (!addedItems.Contains(p))
                {
                    replacedList.Add(p);
                }
            }
            return replacedList;
        }

        public IEnumerator<Persistable> GetEnumerator()
        {
            return getUnmodifableList().GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Persistable find(PersistentId aPersistentId)
        {
            Persistable returnedPersistable = null;
            // Compares aPersistentId with each item's id through PersistentId.equals and returns
            // the first hit, or null; loading happens first.
            foreach (Persistable p in getPopulatedList())
            {//Using C# features - "Foreach" rather than iterators directly
                if (aPersistentId.equals(p.getId()))
                {
                    returnedPersistable = p;
                    break;
                }
            }
            return returnedPersistable;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool contains(Persistable aPersistable)
        {
            // Matches with sameAs through the private find, not by id equality as
            // find(PersistentId) does.
            return find(getPopulatedList(), aPersistable) >= 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void sort(IComparer<Persistable> c)
        {
            // A null comparer only forces the load and leaves the order unchanged.
            if (c == null)
            {
                getPopulatedList();
            }
            else
            {
                getPopulatedList().Sort(c);
            }
        }

        public PersistentList copy()
        {
            return new PersistentListImpl(this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override bool areChildrenDirty()
        {
            // An unloaded list reports clean, since none of its items are in memory yet. The loop
            // stops at the first item whose isDirtyAny is true.
            if (dataLoaded)
            {
                bool r = false;
                for (IEnumerator<Persistable> i = list.GetEnumerator(); !r && i.MoveNext(); r = r || i.Current.isDirtyAny()) ;
                return r;
            }
            else
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override void makeChildrenClean()
        {
            // Only a loaded list clears its change lists and cleans each item; an unloaded one is
            // left as it is.
            if (dataLoaded)
            {
                removedItems.Clear();
                addedItems.Clear();
                IEnumerator<Persistable> i = list.GetEnumerator();
                while (i.MoveNext())
                {
                    i.Current.makeCleanAll();
                }
            }
        }

        /// <summary>
        /// Linear search by sameAs; returns the index of the first match, or -1.
        /// </summary>
        private int find(List<Persistable> list, Persistable aPersistable)
        {
            int position = -1;
            int counter = 0;
            IEnumerator<Persistable> i = list.GetEnumerator();
            while (i.MoveNext())
            {
                Persistable p = i.Current;
                if (p.sameAs(aPersistable))
                {
                    position = counter;
                    break;
                }
                counter++;
            }
            return position;
        }

        private List<Persistable> getPopulatedList()
        {
            // Loads once: after that dataLoaded stays true and the loader is not called again
            // until clear or set resets it. Without a loader the current list is returned as is,
            // even when unloaded.
            if (dataLoaded == false && dataLoader != null)
            {
                Elvotra.commons.broker.Result r = dataLoader.load(aPersistentObject);
                list = r.getList();
                dataLoaded = true;
            }
            return list;
        }
        public List<Persistable> getUpdatedList()
        {
            // Collects items present before the last clean whose own dirty flag is set; it reads
            // the backing list without loading it.
            List<Persistable> updatedList = new List<Persistable>();
            IEnumerator<Persistable> i = list.GetEnumerator();
            while (i.MoveNext())
            {
                Persistable p = i.Current;
                if (!addedItems.Contains(p))
                {//not interested if it is added object
                    if (p.isDirtySelf())
                    {
                        updatedList.Add(p);
                    }
                }
            }
            return updatedList;
        }
        private void myAdd(Persistable aPersistable)
        {
            // Three cases. An item matching one already present by sameAs replaces it in place and
            // touches neither change list. A new item matching a removed one comes out of
            // removedItems instead of going into addedItems, so A removed and then re-added ends
            // up in neither list. Any other new item is recorded as added.
            int posAddedList = find(getPopulatedList(), aPersistable);
            if (posAddedList >= 0)
            {//object already present
                getPopulatedList()[posAddedList] = aPersistable; // replace it
            }
            else
            {//add posn not found
                getPopulatedList().Add(aPersistable);

                int posRemovedList = find(removedItems, aPersistable);
                if (posRemovedList >= 0)
                {
                    removedItems.RemoveAt(posRemovedList);
                }
                else
                {
                    addedItems.Add(aPersistable);
                }
            }
        }

        /// <summary>
        /// If the matching item was added since the last clean, removing it just cancels that
        /// addition. Otherwise the argument passed in, not the stored instance, is recorded as
        /// removed. Returns false when nothing matches.
        /// </summary>
        private bool myRemove(Persistable aPersistable)
        {
            int pos = find(getPopulatedList(), aPersistable);
            if (pos >= 0)
            {
                Persistable p = getPopulatedList()[pos];
                getPopulatedList().RemoveAt(pos);
                int found = find(addedItems, p);

                if (found >= 0)
                {
                    addedItems.RemoveAt(found);
                }
                else
                {
                    removedItems.Add(aPersistable);
                }
                return true;
            }
            return false;
        }

        public void init(List<Persistable> list)
        {
            // The given list becomes the backing list as is, counts as loaded and is made clean.
            this.list = list;
            dataLoaded = true;
            makeCleanAll();
        }

        public void clear()
        {
            // Empties the items and both change lists and marks the list unloaded, so the next
            // access through getPopulatedList reloads from the loader if one is set.
            list.Clear();
            removedItems.Clear();
            addedItems.Clear();
            dataLoaded = false;
            makeCleanAll();
        }

        public int size()
        {
            return getPopulatedList().Count;
        }

        public void set(DataLoader loader, Persistable aPersistentObject)
        {
            //Consider Scenario: list is not loaded and set is called,
            //Then clear all items since set removes the database link
            list.Clear();
            this.makeCleanAll();
            dataLoaded = false;
            // The loader and owner stored here are what getPopulatedList uses on the next load.
            this.dataLoader = loader;
            this.aPersistentObject = aPersistentObject;
        }

        public string toString()
        {
            // Reports the counts and items of the backing, added and removed lists without
            // loading; each item is written through its ToString.
            StringBuilder strBuff = new StringBuilder().Append("No. Of Items in List " + list.Count).Append("\nNo. Of Items in Added List " + addedItems.Count).Append("\nNo. Of Items in Removed List " + removedItems.Count);
            strBuff.Append("\nItems in List: \n");
            IEnumerator<Persistable> i = list.GetEnumerator();
            while (i.MoveNext())
            {
                strBuff.Append(i.Current + "\n");
            }
            strBuff.Append("Items in Added List: \n");
            IEnumerator<Persistable> j = addedItems.GetEnumerator();
            while (j.MoveNext())
            {
                strBuff.Append(j.Current + "\n");
            }
            strBuff.Append("Items in Removed List: \n");
            IEnumerator<Persistable> k = removedItems.GetEnumerator();
            while (k.MoveNext())
            {
                strBuff.Append(k.Current + "\n");
            }
            return strBuff.ToString();
        }

        public bool isDataLoaded()
        {
            return dataLoaded;
        }

        /// <summary>
        /// Setting true without loading means getPopulatedList will not call the loader and keeps
        /// working with the current list.
        /// </summary>
        public void setDataLoaded(bool loaded)
        {
            dataLoaded = loaded;
        }
    }
}
