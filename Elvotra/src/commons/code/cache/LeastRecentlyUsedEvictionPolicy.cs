/*
 * Scans every entry the enumerator yields and returns the one with the smallest last used time.
 * When two times are equal the earlier entry wins, because the comparison is strict, and an empty
 * enumeration gives null.
 */
using System.Collections;

namespace Elvotra.commons.code.cache
{
    /// <summary>
    /// Chooses the entry that was used longest ago.
    /// </summary>
    internal class LeastRecentlyUsedEvictionPolicy : EvictionPolicy
    {
        public CacheEntry determineElementToEvict(IEnumerator aIterator)
        {
            CacheEntry oldest = null;
            while (aIterator.MoveNext())
            {
                CacheEntry entry = (CacheEntry)aIterator.Current;
                if (oldest == null || entry.getLastUsedTime() < oldest.getLastUsedTime())
                    oldest = entry;
            }
            return oldest;
        }
    }
}
