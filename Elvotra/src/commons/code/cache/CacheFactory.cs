namespace Elvotra.commons.code.cache
{
    /// <summary>
    /// Creates caches. A fixed-size cache makes room by evicting its least recently used entry.
    /// </summary>
    public class CacheFactory
    {
        private static CacheFactory instance = new CacheFactory();

        private CacheFactory()
        {
        }

        public static CacheFactory getInstance()
        {
            return instance;
        }

        public Cache newFixedSizedCache(int maxSize)
        {
            return new CacheImpl(maxSize, new LeastRecentlyUsedEvictionPolicy());
        }
    }
}
