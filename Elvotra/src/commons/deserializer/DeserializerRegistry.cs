/*
 * Returns the Deserializer registered under a name.
 */
using System;

namespace Elvotra.commons.deserializer
{
    interface DeserializerRegistry
    {
        Deserializer get(String name);
    }
}
