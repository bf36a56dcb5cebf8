using System;

namespace Elvotra.commons.serializer
{
    /// <summary>
    /// Looks up serializers by name, in the same way as DeserializerRegistry.
    /// </summary>
    interface SerializerRegistry
    {
        /** get the Serializer with the name as name.
         * @param name The name of the Serializer to retrieve.
         * @return a Serializer. */
        Serializer get( String name );
    }
}
