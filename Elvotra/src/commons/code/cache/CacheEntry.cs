/*
 * Read-only view of one cached element: its key, entry time, last use time and usage count.
 */
using System;

namespace Elvotra.commons.code.cache
{
    interface CacheEntry
    {
        Object getElement();
        Object getKey();
        DateTime getLastUsedTime();
        int getUsageCount();
        DateTime getEntryTime();
    }
}
