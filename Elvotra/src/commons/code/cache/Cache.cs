/*
 * Keyed object store offering lookup, insert, removal, whole-cache refresh and clear, a size, and
 * listings of values and keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elvotra.commons.code.cache
{
    public interface Cache 
    {
        Object get(Object key);
        Object put(Object key, Object val);
        void remove(Object key);
        List<Object> elements();
        ICollection keys();
        void refresh();
        void clear();
        int size();
    }
}
