/*
 * A validator tied to a target object set through setObject, with a general and a specific
 * validation call.
 */
using System;
using Elvotra.commons.exception;
using Elvotra.commons.util;

namespace Elvotra.commons.model
{
    public interface Validator 
    {
        void validate();
        void validateSpecificConditions();   
        Object getObject();
        void setObject(Object anobject);
    }


}
