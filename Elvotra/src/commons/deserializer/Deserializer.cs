using System.Collections.Generic;
using Elvotra.commons.model;

namespace Elvotra.commons.deserializer
{
    /// <summary>
    /// Inverse of Serializer, for a single object or a list.
    /// </summary>
    interface Deserializer
    {
        /** Create an object from its serialized form..
         */
        object deserialize(Persistable aObject);

        object deserialize(List<Persistable> persistables);


    }
}
