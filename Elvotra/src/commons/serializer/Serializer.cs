using System.Collections.Generic;
using Elvotra.commons.model;

namespace Elvotra.commons.serializer
{
    /// <summary>
    /// Counterpart of Deserializer; each one is found by name in its registry.
    /// </summary>
    interface Serializer
    {
        /** Create a serialized form of the object. A serialized object
         *  could for example be an XML representation of the object. */
        object serialize(Persistable aObject);

        object serialize(List<Persistable> persistables);
    }
}
