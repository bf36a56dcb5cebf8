using System;
using Elvotra.commons.model;

namespace Elvotra.commons.code
{
    /// <summary>
    /// A code of a code table, e.g. gender "F" "Female". Its persistent id is the code itself.
    /// </summary>
    public class CodeImpl : PersistentObject, Code
    {
        private Object code;
        private String description;

        public CodeImpl(Object code, String description)
        {
            this.code = code;
            this.description = description;
            setId(new PersistentIdImpl(code));
        }

        public Object getCode()
        {
            return code;
        }

        public String CodeString
        {
            get { return code == null ? null : code.ToString(); }
        }

        public String Description
        {
            get { return description; }
        }

        public void setDescription(String aDescription)
        {
            description = aDescription;
        }

        public String toString()
        {
            return description;
        }
    }
}
