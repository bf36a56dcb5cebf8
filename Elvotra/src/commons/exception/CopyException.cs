/*
 * A distinct AppException subtype that callers can catch separately. Each constructor passes its
 * arguments unchanged to the matching AppException constructor, so message and wrapping behaviour
 * come entirely from the base class.
 */
using System;

namespace Elvotra.commons.exception
{
	/// <summary>
	/// Summary description for CopyException.
	/// </summary>
	internal class CopyException : AppException
	{
		public CopyException(System.String err)
			: base(err)
			
		{
		}
		
		public CopyException(System.String err, System.Exception aException)
			: base(err, aException)
			
		{
		}
		
		public CopyException(System.Exception aException)
			: base(aException)
			
		{
		}
		
		public CopyException(Elvotra.commons.util.Message aMessage, System.Exception aException)
			: base(aMessage, aException)
			
		{
		}
		
		public CopyException(Elvotra.commons.util.Message aMessage)
			: base(aMessage)
			
		{
		}
	}
}
