/*
 * Returns the Broker registered under a given name string.
 */
using System;

namespace Elvotra.commons.broker
{
    public interface BrokerRegistry
    {
        Broker get(String name);
    }
}
