/*
 * Fills a cache by pushing entries through a CacheStoreInterface.
 */
namespace Elvotra.commons.code.cache
{
    interface CacheLoader
    {
        void load(CacheStoreInterface aCacheStoreInterface);
    }
}
