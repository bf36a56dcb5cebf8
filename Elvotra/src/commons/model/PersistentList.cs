/*
 * Declares a list of persistables that records its changes. Besides the current contents, it
 * exposes separate lists of removed, added, replaced and updated entries. Broker.storeAll accepts
 * a PersistentList directly. init, set with a DataLoader, and the data-loaded flag describe how
 * the contents get filled, and copy returns another PersistentList.
 */
using System.Collections;
using System.Collections.Generic;

using Elvotra.commons.exception;
using Elvotra.commons.util;
using Elvotra.commons.broker;
using Elvotra.commons.database;
using Elvotra.commons.search;

namespace Elvotra.commons.model
{
    public interface PersistentList : Mutable
    {

        void add(Persistable aPersistable);

        void addAll(List<Persistable> collection);

        bool remove(Persistable aPersistable);

        bool removeAll(List<Persistable> collection);

        void removeAll();

        List<Persistable> getUnmodifableList();

        List<Persistable> getModifableListCopy();

        List<Persistable> getRemovedList();

        List<Persistable> getAddedList();

        List<Persistable> getReplacedList();




        IEnumerator<Persistable> GetEnumerator();

        Persistable find(PersistentId aPersistentId);

        bool contains(Persistable aPersistable);

        void sort(IComparer<Persistable> c);

        PersistentList copy();

        List<Persistable> getUpdatedList();

        void init(List<Persistable> list);

        void clear();

        int size();

        /// <summary>
        /// Pairs a DataLoader with a persistable. isDataLoaded and setDataLoaded record whether the
        /// contents have actually been filled yet.
        /// </summary>
        void set(DataLoader loader, Persistable aPersistentObject);

        string toString();

        bool isDataLoaded();
        void setDataLoaded(bool loaded);
    }
}
