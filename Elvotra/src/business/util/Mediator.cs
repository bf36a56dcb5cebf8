/*
 * Shares the active person process-wide through a static field and returns fixed height and weight
 * unit strings.
 */
using System;

namespace Elvotra.business.util
{
    class Mediator
    {

        /// <summary>
        /// This is null until setActivePerson is called. Reads and writes are not locked.
        /// </summary>
        private static Person activeperson;
        public static void setActivePerson(Person active)
        {
            activeperson = active;
        }

        public static Person getActivePerson()
        {
            return activeperson;
        }

        internal static String getHeightUnits()
        {
            return "inches";
        }
        internal static String getWeightUnits()
        {
            return "lbs";
        }
    }
}
