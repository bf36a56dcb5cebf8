using Elvotra.commons.code.cache;
using Elvotra.commons.model;


namespace Elvotra.commons.broker
{
    /**
     * Cache for all objects, so only 1 object is stored ina way.
     * 
     */
    public class DataCache
    {
        private Cache cache;

        public DataCache(int maxSize)
        {
            this.cache = CacheFactory.getInstance().newFixedSizedCache(maxSize);
        }

        public void register(string type, Persistable o)
        {
            // The key uses the object's runtime type name, not type, so get finds the object only
            // when given that full class name.
            string key = buildKey(o.GetType().FullName, o.getId());
            cache.put(key, o);
        }

        public Persistable get(string type, PersistentId id)
        {
            string key = buildKey(type, id);
            return (Persistable)cache.get(key);
        }

        public string buildKey(string type, PersistentId id)
        {
            // Example: "Elvotra.day.model.DayImpl:" followed by the id's first part. Other parts
            // of the id are not in the key.
            return type + ":" + id.getFirstId();
        }

        public void clear()
        {
            this.cache.clear();
        }
    }
}
