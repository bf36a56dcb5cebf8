using System;
using Elvotra.commons.code;

namespace Elvotra.business.code
{
    /// <summary>
    /// The code of something not set yet: code and description are empty strings, so it can be
    /// compared and written like any other code.
    /// </summary>
    public class NullCodeImpl : Code
    {
        public Object getCode()
        {
            return "";
        }

        public String CodeString
        {
            get { return ""; }
        }

        public String Description
        {
            get { return ""; }
        }

        public void setDescription(String aDescription)
        {
        }

        public String toString()
        {
            return "";
        }
    }
}
