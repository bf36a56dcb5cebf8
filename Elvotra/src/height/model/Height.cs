using System;
using Elvotra.commons.model;

namespace Elvotra.height.model
{
    /// <summary>
    /// One height reading of a person; the active one is the current height.
    /// </summary>
    public interface Height : Persistable
    {
        double getHeight();
        void setHeight(double height);
        string getUnits();
        void setUnits(string units);
        DateTime getHeightDate();
        void setHeightDate(DateTime heightDate);
        bool isActive();
        void setActive(bool isActive);
    }
}
