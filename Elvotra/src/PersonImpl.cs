/*
 * Represents a person with a name, birth date, gender code and active flag, plus persistent lists
 * of goals, weights, heights, days and user ids. The scalar setters call makeDirty only when the
 * new value differs, so an unchanged assignment leaves the object clean. The list properties and
 * the active day are replaced without marking the object dirty. Each getActive lookup scans its
 * list in order and returns the first entry whose isActive() is true, or null if none is active.
 */
using System;
using Elvotra.commons.model;
using Elvotra.business.code;
using Elvotra.business.id.model;
using Elvotra.commons.code;
using Elvotra.day.model;
using Elvotra.height.model;
using Elvotra.weight.model;

namespace Elvotra
{
    public class PersonImpl : PersistentObject, Person
    {

        private String name;
        private DateTime dob;
        private Code agenderCode;
        private PersistentList goals;
        private PersistentList weights;
        private PersistentList heights;
        private PersistentList days;
        private PersistentList userids;
        private bool isActivePerson;
        private Day activeday;


        /// <summary>
        /// Every new instance starts with empty lists, so the active lookups can always iterate. It
        /// also gets a fresh random Guid as its id.
        /// </summary>
        public PersonImpl()
            : base()
        {
            goals = new PersistentListImpl();
            days = new PersistentListImpl();
            weights = new PersistentListImpl();
            heights = new PersistentListImpl();
            // Starting with a NullCodeImpl lets setGender call getCode() on the current value
            // without a null check.
            agenderCode = new NullCodeImpl();
            userids = new PersistentListImpl();
            isActivePerson = false;
            setId(new PersistentIdImpl(Guid.NewGuid()));
        }

        #region Public Methods

        public PersistentList Goals
        {
            get { return goals; }
            set { goals = value; }
        }

        public PersistentList Days
        {
            get { return days; }
            set { days = value; }
        }

        public String Name
        {
            get { return name; }
            set
            {
                // String != compares by value, so setting the same text again does not mark the
                // object dirty.
                if (name != value)
                {
                    name = value;
                    makeDirty();
                }
            }
        }

        public PersistentId ID
        {
            get { return this.getId(); }
        }

        public void setDOB(DateTime dob)
        {
            if (this.dob != dob)
            {
                this.dob = dob;
                makeDirty();
            }
        }

        public DateTime getDOB()
        {
            return dob;
        }

        public void setGender(Code genderCode)
        {
            // The codes are compared by their getCode() values rather than as objects. A different
            // Code instance with an equal value is not stored and does not mark the object dirty.
            if (agenderCode.getCode() != genderCode.getCode())
            {
                this.agenderCode = genderCode;
                makeDirty();
            }
        }

        public Code getGender()
        {
            return agenderCode;
        }

        public bool isActive()
        {
            return isActivePerson;
        }

        public void setActive(bool isActive)
        {
            if (isActivePerson != isActive)
            {
                isActivePerson = isActive;
                makeDirty();
            }
        }

        public PersistentList Weights
        {
            get { return weights; }
            // Replacing a whole list does not call makeDirty, unlike the scalar setters.
            set { weights = value; }
        }

        public PersistentList Heights
        {
            get { return heights; }
            set { heights = value; }
        }

        public Day getActiveDay()
        {
           return activeday;
        }

        public void setActiveDay(Day aday)
        {
            // The active day is held only in memory and does not mark the object dirty.
            activeday = aday;
        }

        public Weight getActiveWeight()
        {
            Weight activeweight = null;
            // The first active weight in list order wins. Any element that is not a Weight makes
            // the cast throw InvalidCastException.
            foreach (Persistable aweight in weights)
            {
                Weight weight = (Weight)aweight;
                if (weight.isActive())
                {
                    activeweight = weight;
                    break;
                }
            }
            return activeweight;
        }

        public Height getActiveHeight()
        {
            Height activeheight = null;
            foreach (Persistable aheight in heights)
            {
                Height height = (Height)aheight;
                if (height.isActive())
                {
                    activeheight = height;
                    break;
                }
            }
            return activeheight;
        }

        public Goal getActiveGoal()
        {
            Goal activegoal = null;
            // The foreach casts each element to Goal implicitly. If several goals are active, the
            // earliest one in the list is returned.
            foreach (Goal agoal in goals)
            {
                if (agoal.isActive())
                {
                    activegoal = agoal;
                    break;
                }
            }
            return activegoal;
        }

        public double Age
        {
            get
            {
                double age = 0;
                // Age is measured from the current local time. The result is fractional years,
                // using 365.25-day years: a birth date 36525 days ago gives 100.0. If the birth
                // date was never set, it is DateTime.MinValue and the age comes out near two
                // thousand years.
                TimeSpan ts = DateTime.Now.Subtract(dob);
                age = ts.TotalDays / 365.25;
                return age;
            }
        }

        public PersistentList UserIDs
        {
            get
            {
                return userids;
            }
            set
            {
                userids = value;
            }
        }

        /// <summary>
        /// Like the other lookups, this returns the first active UserID in list order, or null.
        /// </summary>
        public UserID getActiveID()
        {
            UserID activeID = null;
            foreach (UserID auserid in userids)
            {
                if (auserid.isActive())
                {
                    activeID = auserid;
                    break;
                }
            }
            return activeID;
        }
        #endregion
    }
}
