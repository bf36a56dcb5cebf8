/*
 * Decides from the last load time whether to reload, and is told each time a load completes.
 */
using System;

namespace Elvotra.commons.code.cache
{
    public interface RefreshPolicy
    {
        bool needsToRefresh(DateTime lastLoadTime);
        void cacheLoaded(DateTime lastLoadTime);
    }

}
