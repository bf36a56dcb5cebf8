/*
 * Holds a goal's calorie count, target weight, units, start and end dates and active flag as a
 * persistent object. Each setter compares the new value with the stored one and calls makeDirty
 * only when they differ, so assigning the same value again leaves the dirty state untouched. The
 * constructor gives every new goal its own Guid-based id. Loading code such as GoalSqlCEDataMap
 * replaces that id with setId, runs the setters and then calls makeClean to clear the dirty state
 * they caused.
 */
using System;
using Elvotra.commons.model;

namespace Elvotra {
    public class GoalImpl : PersistentObject, Goal {
        private int calories;
        private double tgtweight;
        private string units;
        private DateTime StartDate;
        private bool isActivevalue;
        private DateTime EndDate;

        /// <summary>
        /// A new goal starts with calories at zero and a freshly generated Guid id, which later
        /// code may overwrite with setId.
        /// </summary>
        public GoalImpl() {
            calories = 0;
            setId(new PersistentIdImpl(Guid.NewGuid()));
        }

        #region Goal Members

        public void setCalories(int calories) {
            if (this.calories != calories) {
                this.calories = calories;
                makeDirty();
            }
        }

        public int getCalories() {
            return calories;
        }

        public void setTargetWeight(double tgtweight) {
            if (this.tgtweight != tgtweight) {
                this.tgtweight = tgtweight;
                makeDirty();
            }
        }

        public double getTargetWeight() {
            return tgtweight;
        }

        /// <summary>
        /// String != compares by value, so setting the same text again does not mark the goal
        /// dirty, while null and any non-null string count as different.
        /// </summary>
        public void setUnits(string units) {
            if (this.units != units) {
                this.units = units;
                makeDirty();
            }
        }

        public string getUnits() {
            return units;
        }

        public void setStartDate(DateTime StartDate) {
            if (this.StartDate != StartDate) {
                this.StartDate = StartDate;
                makeDirty();
            }
        }

        public DateTime getStartDate() {
            return StartDate;
        }

        public void setActive(bool isActivevalue) {
            if (this.isActivevalue != isActivevalue) {
                this.isActivevalue = isActivevalue;
                makeDirty();
            }
        }

        public bool isActive() {
            return isActivevalue;
        }

        /// <summary>
        /// DateTime is compared by value; the data map passes default(DateTime) here when the
        /// stored end date is NULL.
        /// </summary>
        public void setEndDate(DateTime EndDate) {
            if (this.EndDate != EndDate) {
                this.EndDate = EndDate;
                makeDirty();
            }
        }

        public DateTime getEndDate() {
            return EndDate;
        }

        #endregion
    }
}
