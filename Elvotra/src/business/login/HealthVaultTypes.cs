/*
 * Declares an enum whose members each carry a StringValue attribute, the same attribute that
 * Utilities.GetStringValue reads for the DBTypes constants used by the brokers.
 */
using Elvotra.business.util;

namespace Elvotra.business.login
{
	/// <summary>
	/// HealthVault GUIDs from http://msdn.microsoft.com/en-us/library/cc543412.aspx
	/// </summary>
	public class HealthVaultTypes
	{
		public HealthVaultTypes()
		{
		}

        public enum Types
        {
            [StringValue("3d34d87e-7fc1-4153-800f-f56592cb0d17")]
            weight,
            [StringValue("9c29c6b9-f40e-44ff-b24e-fba6f3074638")]
            daily_intake,
            [StringValue("40750a6a-89b2-455c-bd8d-b420a4cb500b")]
            height
        }
	}
}
