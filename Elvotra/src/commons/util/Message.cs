using System;
using Elvotra.commons.util;


namespace Elvotra.commons.util
{
    /// <summary>
    /// Either a key message or a value message. Its arguments fill the placeholders when the
    /// message string is built.
    /// </summary>
    interface Message
    {
        /** true is the object encapsulate a value message */
        bool isValueMessage();
        /** true is the object encapsulate a key message */
        bool isKeyMessage();
        /** Return the arguments of the message objects */
        Object[] getArguments();
        /** Return the name of the message */
        String getName();
        /** Return the message as a string with all placeholders expanded with
        * real values
        */
        String getMessageString();
        /** Return the message, with all placeholders expanded, using the given
        *  messageTemplate
        */
        String getMessageString( String messageTemplate);
        /** Return a string representation of the message */
        String toString();
    }
}
