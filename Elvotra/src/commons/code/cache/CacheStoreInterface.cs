/*
 * Receiving side used by a loader; it stores one key and value pair.
 */
using System;

namespace Elvotra.commons.code.cache
{
    public interface CacheStoreInterface
    {
        void storeKey(Object key, Object val);
    }
}
