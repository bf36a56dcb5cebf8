namespace Elvotra.commons.code.cache
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    

/**
 * An implementation of the Cache interface.
 * 
 * @version 3.3
 */
    internal class CacheImpl : Cache, CacheStoreInterface
    {
        private EvictionPolicy evictionPolicy;
        private RefreshPolicy refreshPolicy;
        private Hashtable store;
        private CacheLoader loader;
        private DateTime lastLoadTime;
        private bool forceLoad;
        private int maxSize;
        /// <summary>
        /// Adds an entry without the size check or eviction that put applies. Hashtable.Add throws
        /// ArgumentException if the key is already stored.
        /// </summary>
        public void storeKey(object key, object val)
        {
            this.store.Add(key, new CacheEntryImpl(key, val));
        }
        

/**
     * No-arg constructor.
     */
        public CacheImpl()
            :
                base()
        {
            // forceLoad starts true so the first get or elements call runs the loader. A maxSize
            // of -1 means no size limit.
            this.store = new Hashtable();
            this.forceLoad = true;
            this.maxSize = -1;
        }
        

/**
     * Cache with just a loader and refresh policy.
     * 
     * @param aCacheLoader a cache loader
     * @param aRefreshPolicy a refresh policy
     */
        public CacheImpl(CacheLoader aCacheLoader, RefreshPolicy aRefreshPolicy)
            :
                this(aCacheLoader, aRefreshPolicy, null, -1)
        {
        }
        

/**
     * Constructor for CacheImpl.
     *
     * @param maxSize the max size of the Cache
     * @param   aEvictionPolicy
     */
        public CacheImpl(int maxSize, EvictionPolicy aEvictionPolicy)
            :
                this(null, null, aEvictionPolicy, maxSize)
        {
        }
        

/**
     * CacheImpl constructor comment.
     * 
     * @param aCacheLoader a cache loader to load the cache
     * @param aRefreshPolicy a refresh policy to refresh the cache
     * @param aEvictionPolicy an eviction policy to evict elements
     * @param maxSize the max size that the Cache can have
     */
        public CacheImpl(CacheLoader aCacheLoader, RefreshPolicy aRefreshPolicy, EvictionPolicy aEvictionPolicy, int maxSize)
            :
                this()
        {
            // this() has already created the store and set forceLoad, so these assignments only
            // add the policies. A maxSize of zero or less also leaves the cache unbounded.
            this.loader = aCacheLoader;
            this.refreshPolicy = aRefreshPolicy;
            this.evictionPolicy = aEvictionPolicy;
            this.maxSize = maxSize;
        }
        

/**
     * Clears the hash table.
     */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void clear()
        {
            this.store.Clear();
        }
        

/**
     * Returns a list of all the elements.
     *
     * @return a list containing all elements in the cache
     */
        public List<object> elements()
        {
            // Loading first means the list reflects a fresh load. Element order follows Hashtable
            // enumeration and is not specified.
            List<object> elementList = new List<object>();
            this.load();
            IEnumerator e = this.store.Values.GetEnumerator();
            while (e.MoveNext())
            {
                CacheEntry entry = ((CacheEntry)(e.Current));
                elementList.Add(entry.getElement());
            }
            return elementList;
        }
        

/**
     * Gets a cached value by its key.
     * @param key  a key
     * @return a value if found
     */
        public object get(object key)
        {
            CacheEntryImpl entry = null;
            this.load();
            // The Hashtable indexer yields null for a missing key, so null is returned both for an
            // absent key and for a stored null value.
            entry = ((CacheEntryImpl)(this.store[key]));
            if (entry == null)
            {
                return null;
            }
            entry.accessed();
            return entry.getElement();
        }
        

/**
     * Gets the keys associated with the Cache.
     * 
     * @return an ICollection of keys
     */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ICollection keys()
        {
            // This does not call load, so before the first get or elements call it can be empty
            // even when a loader is set.
            return this.store.Keys;
        }
        

/**
     * Puts a value into the cache.
     * @param key a key
     * @param val a cached value
     * @return a cached value if found one
     */
        public object put(object key, object val)
        {
            CacheEntry entry = new CacheEntryImpl(key, val);
            object result = null;
            // A key already cached has its value replaced, and the previous value is returned.
            CacheEntry previous = (CacheEntry)this.store[key];
            if (previous != null)
            {
                this.store[key] = entry;
                return previous.getElement();
            }
            // When the cache is full, one entry is evicted before adding. The returned value is
            // then the evicted element.
            if (((this.maxSize > 0)
                && (this.store.Count >= this.maxSize)))
            {
                CacheEntry removed = this.makeRoom();
                // If the policy picks nothing, nothing is removed and the new entry is still
                // added, so the count can pass maxSize.
                if ((removed != null))
                {
                    result = removed.getElement();
                }
            }
            this.store.Add(key, entry);
            return result;
        }
        

/**
     * Refreshes the Cache by clearing it.
     */
        public void refresh()
        {
            // The store is emptied now and refilled by the loader on the next get or elements
            // call.
            this.forceLoad = true;
            this.store.Clear();
        }
        

/**
     * Removes an element from the Cache.
     * 
     * @param key the key of the element to remove
     */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void remove(object key)
        {
            this.store.Remove(key);
        }
        

/**
     * Gets the number of elements in the Cache.
     * 
     * @return the number of elements in the Cache
     */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int size()
        {
            return this.store.Count;
        }
        

/**
     * Loads the Cache.
     */
        private void load()
        {
            // Without a loader the cache holds only what put and storeKey add. When a loader is
            // set, refreshPolicy must be set too.
            if ((this.loader == null))
            {
                return ;
            }
            bool needsRefreshing = this.refreshPolicy.needsToRefresh(this.lastLoadTime);
            if ((this.forceLoad || needsRefreshing))
            {
                // The store is cleared before loading so entries from the previous load do not
                // survive.
                this.store.Clear();
                this.loader.load(this);
                this.lastLoadTime = DateTime.Now;
                this.refreshPolicy.cacheLoaded(this.lastLoadTime);
            }
            this.forceLoad = false;
        }
        

/**
     * Evicts an element from the Cache if the Cache is full.
     * 
     * @throws Exception if there is no eviction policy
     * @return the CacheEntry that was evicted
     */
        private CacheEntry makeRoom()
        {
            // A full cache with no eviction policy rejects every further put.
            if ((this.evictionPolicy == null))
            {
                throw new System.Exception("No more room in Cache");
            }
            CacheEntry removeThis = this.evictionPolicy.determineElementToEvict(this.store.Values.GetEnumerator());
            if ((removeThis != null))
            {
                this.store.Remove(removeThis.getKey());
            }
            return removeThis;
        }
    }
}
