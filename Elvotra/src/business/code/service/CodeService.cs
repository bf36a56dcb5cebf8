/*
 * Declares code handling: a Cache looked up by type string, creation of a Code for a type, and
 * removal of a Code.
 */
using System;

using Elvotra.commons.code.cache;
using Elvotra.commons.code;

namespace Elvotra.business.code.service
{
    public interface CodeService
    {

        Cache getCache(String type);
        void remove(Code aCode);
        Code createCode(string codeType);
    }
}
