/*
 * Dirty-state tracking with separate self and any checks, and clean operations for one object or
 * all.
 */
namespace Elvotra.commons.model
{
    public interface Mutable
    {
        bool isDirtySelf();
        bool isDirtyAny();

        void makeDirty();
        void makeClean();
        
        void makeCleanAll();
    }
}
