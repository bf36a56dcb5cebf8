/*
 * Broker for codes: fetch every code, and test with arguments whether a code is in use.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.broker;

namespace Elvotra.commons.code
{
    public interface CodeBroker : Broker
    {
        List<Code> retrieveAllCodes();
        bool codeInUse( Object[] arguments);
    }
}
