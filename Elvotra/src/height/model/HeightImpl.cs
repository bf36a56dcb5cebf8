/*
 * Holds a height measurement with its units, date and active flag as a persistent object. As in
 * the goal model, each setter calls makeDirty only when the value actually changes. The
 * constructor assigns a new Guid id. The height value is stored in a field named weight, which
 * setHeight writes and getHeight reads.
 */
using System;
using Elvotra.commons.model;
using Elvotra;

namespace Elvotra.height.model {
    public class HeightImpl : PersistentObject , Height {
        private double weight;
        private string units;
        private DateTime HeightDate;
        private bool isActivevalue;


        public HeightImpl() {
            setId(new PersistentIdImpl(Guid.NewGuid()));
        }

        #region Height Members

        /// <summary>
        /// Exact double comparison decides dirtiness, so only a bit-identical value counts as
        /// unchanged.
        /// </summary>
        public void setHeight(double tgtweight) {
            if (this.weight != tgtweight) {
                this.weight = tgtweight;
                makeDirty();
            }
        }

        public double getHeight() {
            return this.weight;
        }

        public void setUnits(string units) {
            if (this.units != units) {
                this.units = units;
                makeDirty();
            }
        }

        public string getUnits() {
            return units;
        }


        /// <summary>
        /// DateTime is compared by value, so passing an equal date leaves the object clean.
        /// </summary>
        public void setHeightDate(DateTime StartDate) {
            if (HeightDate != StartDate) {
                HeightDate = StartDate;
                makeDirty();
            }
        }

        public DateTime getHeightDate() {
            return HeightDate;
        }

        #endregion

        #region Goal Members


        /// <summary>
        /// The active flag follows the same rule as the other setters and marks the object dirty
        /// only when it flips.
        /// </summary>
        public void setActive(bool isActivevalue) {
            if (this.isActivevalue != isActivevalue) {
                this.isActivevalue = isActivevalue;
                makeDirty();
            }

        }

        public bool isActive() {
            return isActivevalue;
        }

        #endregion
    }
}
