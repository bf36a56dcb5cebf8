/*
 * Orders days by date, newest first, because day2 is compared to day1; both arguments must be Day
 * instances or the cast throws.
 */
using System;
using Elvotra.commons.model;
using Elvotra.day.model;
using System.Collections.Generic;

namespace Elvotra.business.day.comparator
{
    class DayComparator : IComparer<Persistable>
    {
        public int Compare(Persistable x, Persistable y)
        {
            Day day1 = (Day)x;
            Day day2 = (Day)y;

            return DateTime.Compare(day2.Date, day1.Date);
        }
    }
}
