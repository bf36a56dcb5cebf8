/*
 * Forward iterator over data that also offers remove and a release call.
 */
using System;

namespace Elvotra.commons.util
{
    public interface DataIterator
    {

        bool hasNext();

        Object next();

        void remove();

        void release();
    }
}
