/*
 * Defines the enum keys whose StringValue text, read through Utilities.GetStringValue, names each
 * broker in the shared broker registry and in broker base constructors.
 */
using Elvotra.business.login;

namespace Elvotra.business.constants
{
	class DBTypes
    {
        /// <summary>
        /// The attribute string, not the enum member name, is what the registry sees.
        /// </summary>
        public enum Types
        {

            [StringValue("PERSON)")]
            PERSON,

            [StringValue("GOAL")]
            GOAL,

            [StringValue("HEIGHT")]
            HEIGHT,

            [StringValue("WEIGHT")]
            WEIGHT,

            [StringValue("DAY)")]
            DAY,

            [StringValue("FOOD")]
            FOOD,

            [StringValue("MEAL")]
            MEAL,

            [StringValue("REFFOOD")]
            REFFOOD,

            [StringValue("NUTRIENTS")]
            NUTRIENTS,

			[StringValue("USERID")]
			USERID
        }
    }
}
