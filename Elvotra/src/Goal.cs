/*
 * Declares a persistable goal record: a calorie count, a target weight with a units string, start
 * and end dates, and an active flag, each exposed as a getter and setter pair.
 */
using System;

using Elvotra.commons.model;

namespace Elvotra
{
    public interface Goal : Persistable
    {
        int getCalories();
        DateTime getEndDate();
        DateTime getStartDate();
        double getTargetWeight();
        String getUnits();
        bool isActive();
        void setActive(bool isActivevalue);
        void setCalories(int calories);
        void setEndDate(DateTime EndDate);
        void setStartDate(DateTime StartDate);
        void setTargetWeight(double tgtweight);
        void setUnits(String units);
    }
}
