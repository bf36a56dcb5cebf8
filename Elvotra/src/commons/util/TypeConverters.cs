using System;

namespace Elvotra.commons.util
{
    /// <summary>
    /// Turns values read from the database into values the model accepts.
    /// </summary>
    public static class TypeConverters
    {
        public static string toNotNullString(string value)
        {
            return value == null ? "" : value;
        }

        public static DateTime toNotNullDate(DateTime value)
        {
            return value;
        }
    }
}
