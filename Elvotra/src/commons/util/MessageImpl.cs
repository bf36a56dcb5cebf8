using System;

namespace Elvotra.commons.util
{
    /// <summary>
    /// A plain message: its text is both its name and its value, and it has no arguments.
    /// </summary>
    class MessageImpl : Message
    {
        private String message;

        public MessageImpl(String message)
        {
            this.message = message;
        }

        public bool isValueMessage()
        {
            return true;
        }

        public bool isKeyMessage()
        {
            return false;
        }

        public Object[] getArguments()
        {
            return new Object[0];
        }

        public String getName()
        {
            return message;
        }

        public String getMessageString()
        {
            return message;
        }

        public String getMessageString(String messageTemplate)
        {
            return messageTemplate == null ? message : String.Format(messageTemplate, getArguments());
        }

        public String toString()
        {
            return message;
        }
    }
}
