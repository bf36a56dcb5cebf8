/*
 * A code value with a string form, a description that can be changed, and a toString method.
 */
using System;

namespace Elvotra.commons.code
{
    public interface Code
    {
        Object getCode();
        String CodeString { get; }
        String Description { get; }

        void setDescription(String aDescription);

        String toString();
    }
}
