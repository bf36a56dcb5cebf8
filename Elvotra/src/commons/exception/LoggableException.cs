/*
 * Logs either an Exception or a Message object.
 */
using System;

using Elvotra.commons.util;
namespace Elvotra.commons.exception
{
    interface LoggableException
    {
        void logException(Exception aException);
        void logMessage(Message aMessage);
    }
}
