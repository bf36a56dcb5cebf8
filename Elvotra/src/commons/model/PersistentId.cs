using System;
using System.Collections;
using System.Collections.Generic;

namespace Elvotra.commons.model
{

  /**
   * Persistent id represent tehID of a persistable object.
   */
  public interface PersistentId  {

    /// <summary>
    /// A composite id made of one or more parts; getSize gives the number of parts.
    /// </summary>
    String toString();

      /** Return the object that is part of this id in the given position.
       * @param pos The position of the object to return.
       * @return an object.
       */
      Object getId(int pos);

      /** Return the the number of internal ids in this persistent id.
       * @return an int.
       */
      int getSize();

      /** Return an enumeration of the internal ids of this persistent id.
       * @return an Enumeration of objects.
       */
      IEnumerator getIds();

      /// <summary>
      /// hashCode and equals are separate from GetHashCode and Equals. Dictionaries and hash sets
      /// keyed by ids use only the framework methods.
      /// </summary>
      int hashCode();

      bool equals(Object o);

      /** Returns true if at contains at least one actual id (not null).
       * @return true if this id contains at least one actual id.
       */
      bool hasValue();

      /// <summary>
      /// Shortcuts for the first four parts, in getId order.
      /// </summary>
      Object getFirstId();
      Object getSecondId();
      Object getThirdId();
      Object getFourthId();

  }
}
