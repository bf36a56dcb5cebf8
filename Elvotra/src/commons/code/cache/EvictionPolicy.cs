/*
 * Picks, from an enumeration of entries, the CacheEntry to evict.
 */
using System.Collections;

namespace Elvotra.commons.code.cache
{
    interface EvictionPolicy 
    {
        CacheEntry determineElementToEvict(IEnumerator aIterator);
    }
}
