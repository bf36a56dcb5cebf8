using System;

using Elvotra.commons.code;
using Elvotra.commons.broker;

namespace Elvotra.commons.code
{
    /// <summary>
    /// A code whose value comes from the loader passed to set.
    /// </summary>
    interface LazyLoadCode
    {
        void set(LazyCodeDataLoader dataLoader);
        Object getCode();
        String getCodeString();
        String getDescription();

        void clear();//clears the cache for the code, lots it again later on...

    }
}
