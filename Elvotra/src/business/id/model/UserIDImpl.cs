using Elvotra.business.code;
using Elvotra.commons.code;
using Elvotra.commons.model;

namespace Elvotra.business.id.model
{
	/// <summary>
	/// Login record. Each setter marks the object dirty only when the value changes.
	/// </summary>
	internal class UserIDImpl : PersistentObject,UserID
	{
		private Code			aCode;
		private string			emailvalue;
		private string			passwordvalue;
		private	bool			isActivevalue;

		/// <summary>
		/// The ID type starts as a NullCodeImpl rather than null. The id is a fresh Guid.
		/// </summary>
		public UserIDImpl()
		{
			this.aCode			= new NullCodeImpl();
			setId(new PersistentIdImpl(System.Guid.NewGuid()));
		}

		/// <summary>
		/// returns the typeof ID conatined in this instance
		/// </summary>
		/// <returns>Code</returns>
		public Code getIDType()
		{
			return aCode;
		}

		/// <summary>
		/// sets the id type of this 
		/// </summary>
		/// <param name="anIDtype">code</param>
		public void setIDType (Code anIDtype)
		{
			if (anIDtype != aCode)
			{
				aCode = anIDtype;
				makeDirty();
			}
		}

		/// <summary>
		/// email
		/// </summary>
		/// <returns>string</returns>
		public string email
		{
			get
			{
				return emailvalue;
			}
			set
			{
				if (emailvalue != value)
				{
					emailvalue = value;
					makeDirty();
				}
			}
		}

		/// <summary>
		/// password
		/// </summary>
		/// <returns>string</returns>
		public string password
		{
			get
			{
				return passwordvalue;
			}
			set
			{
				// String != compares text, so assigning an equal password leaves the object clean.
				if(passwordvalue != value)
				{
					passwordvalue = value;
					makeDirty();
				}
			}
		}

		/// <summary>
		/// sets the active field for this object
		/// </summary>
		/// <param name="isActivevalue">bool</param>
		public void setActive(bool isActivevalue)
		{
			if (this.isActivevalue !=  isActivevalue)
			{
				this.isActivevalue = isActivevalue;
				makeDirty();
			}
		}

		/// <summary>
		/// returns whether this object is active or not
		/// </summary>
		/// <returns>bool</returns>
		public bool isActive()
		{
			return this.isActivevalue;
		}
	}
}
