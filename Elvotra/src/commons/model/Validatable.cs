/*
 * Keeps three separate validator lists, for the new, update and delete cases. Each list has its
 * own add, remove and LinkedList getter. Alongside them sit validate and a flag, readable and
 * settable, that says whether invalid values are allowed.
 */
using System.Collections.Generic;

using Elvotra.commons.exception;
using Elvotra.commons.util;
using Elvotra.commons.broker;
using Elvotra.commons.database;
using Elvotra.commons.search;



namespace Elvotra.commons.model
{
    interface Validatable
    {

        void addNewValidator(Validator validator);
        void removeNewValidator(Validator validator);
        LinkedList<Validator> getNewValidators();
        void addUpdateValidator(Validator validator);
        void removeUpdateValidator(Validator validator);
        LinkedList<Validator> getUpdateValidators();
        void addDeleteValidator(Validator validator);
        void removeDeleteValidator(Validator validator);
        LinkedList<Validator> getDeleteValidators();

        void validate();

        bool isInvalidAllowed();
        void setInvalidAllowed(bool invalidValueAllowed);

    }
}
