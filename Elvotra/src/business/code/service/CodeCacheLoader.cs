using System;
using Elvotra.business.util;
using Elvotra.commons.code;
using Elvotra.commons.code.cache;

namespace Elvotra.business.code.service
{
    /// <summary>
    /// Fills a code cache from the code table's broker, keyed by each code's string.
    /// </summary>
    internal class CodeCacheLoader : CacheLoader
    {
        private String type;

        public CodeCacheLoader(String type)
        {
            this.type = type;
        }

        public void load(CacheStoreInterface aCacheStoreInterface)
        {
            CodeBroker aCodeBroker = (CodeBroker)BrokerRegistryImpl.getInstance().get(type);
            foreach (Code aCode in aCodeBroker.retrieveAllCodes())
                aCacheStoreInterface.storeKey(aCode.CodeString, aCode);
        }
    }
}
