/*
 * Declares a persistable person that owns five child collections as PersistentList properties:
 * goals, weights, heights, days and user IDs. It also carries a name, a birth date, a gender code
 * and an active flag. The getActive methods each return one Weight, Height, Goal, UserID or Day.
 * setActiveDay is the only matching setter, and ID and Age expose only getters.
 */
using System;

using Elvotra.commons.model;
using Elvotra.commons.code;
using Elvotra.business.id.model;
using Elvotra.day.model;
using Elvotra.height.model;
using Elvotra.weight.model;

namespace Elvotra
{
    public interface Person : Persistable
    {
        DateTime getDOB();
        Code getGender();

        String Name { get; set; }
        PersistentId ID { get; }
        PersistentList Goals { get; set; }
        PersistentList Weights { get; set; }
        PersistentList Heights { get; set; }
        PersistentList Days { get; set; }
        PersistentList UserIDs { get; set; }
        double Age { get; }

        bool isActive();
        void setActive(bool isActive);
        void setDOB(DateTime dob);
        void setGender(Code genderCode);

        Weight getActiveWeight();
        Height getActiveHeight();
        Goal getActiveGoal();
        UserID getActiveID();
        Day getActiveDay();
        void setActiveDay(Day aday);
    }
}
