/*
 * Supplies the next integer id.
 */
using Elvotra.commons.exception;

namespace Elvotra.commons.database
{
    interface IdGenerator
    {
        int getNextId();
    }
}
