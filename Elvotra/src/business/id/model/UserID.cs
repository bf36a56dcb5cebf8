/*
 * Declares a persistable login identity: an ID type code, email and password strings, and an
 * active flag.
 */
using System;
using Elvotra.commons.model;
using Elvotra.commons.code;

namespace Elvotra.business.id.model
{
    public interface UserID : Persistable
    {

        Code getIDType();
        void setIDType(Code anIDtype);

        String email {get; set;} 
        String password { get; set; } 
        bool isActive();
        void setActive(bool isActivevalue);
    }
}
