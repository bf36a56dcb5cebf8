namespace Elvotra.commons.model
{
    /// <summary>
    /// Dirty tracking for a mutable object. isDirtyAny and makeCleanAll also reach the children
    /// through areChildrenDirty and makeChildrenClean, which subclasses override.
    /// </summary>
    public abstract class MutableImpl : Mutable
    {
        private bool dirty;

        public MutableImpl()
        {
        }

        public bool isDirtySelf()
        {
            return dirty;
        }

        public bool isDirtyAny()
        {
            return dirty || areChildrenDirty();
        }

        public void makeDirty()
        {
            dirty = true;
        }

        public void makeClean()
        {
            dirty = false;
        }

        public void makeCleanAll()
        {
            makeClean();
            makeChildrenClean();
        }

        protected virtual bool areChildrenDirty()
        {
            return false;
        }

        protected virtual void makeChildrenClean()
        {
        }
    }
}
