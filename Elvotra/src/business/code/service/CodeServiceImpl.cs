using System;
using System.Collections.Generic;
using Elvotra.business.util;
using Elvotra.commons.code;
using Elvotra.commons.code.cache;

namespace Elvotra.business.code.service
{
    /// <summary>
    /// Code tables (gender, meal type, id type, food group) cached by their code string. The
    /// caches are shared by every instance, so each table is read once per run.
    /// </summary>
    public class CodeServiceImpl : CodeService
    {
        private static Dictionary<String, Cache> caches = new Dictionary<String, Cache>();

        /// <summary>
        /// The type is the key the code table's broker is registered under, e.g. "Gender".
        /// </summary>
        public Cache getCache(String type)
        {
            lock (caches)
            {
                Cache aCache;
                if (!caches.TryGetValue(type, out aCache))
                {
                    aCache = new CacheImpl(new CodeCacheLoader(type), new RefreshSchedule(0));
                    caches.Add(type, aCache);
                }
                return aCache;
            }
        }

        public void remove(Code aCode)
        {
            lock (caches)
            {
                foreach (Cache aCache in caches.Values)
                    if (aCache.get(aCode.CodeString) == aCode)
                        aCache.remove(aCode.CodeString);
            }
        }

        public Code createCode(string codeType)
        {
            return CodeFactory.createCode(codeType);
        }
    }
}
