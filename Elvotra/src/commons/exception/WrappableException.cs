/*
 * Gives access to the wrapped exception, the lowest exception, and a Message object.
 */
using System;
using Elvotra.commons.util;

namespace Elvotra.commons.exception
{
    interface WrappableException
    {
        Exception getLowestException();
        Exception getWrappedException();
        Message getMessageObject();
    }
}
