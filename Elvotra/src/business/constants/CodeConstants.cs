/*
 * Shared category name strings, such as the gender, meal type, id type, unit and food group keys.
 */
namespace Elvotra.business.constants
{
    public class CodeConstants
    {
        public static string GENDER = "Gender";
        public static string MEALTYPE = "Mealtype";
        public static string IDTYPE = "idtype";
        public static string UNITS = "Units";
        public static string FOODGROUP = "FoodGroup";

		public CodeConstants()
		{
		}
	}
}
