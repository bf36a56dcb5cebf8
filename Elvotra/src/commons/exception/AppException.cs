/*
 * An application exception that carries a Message object and, optionally, a wrapped exception kept
 * in its own field rather than in the base InnerException. Each constructor fills messageObject
 * from a given Message, from a string through MessageImpl, or from a wrapped WrappableException's
 * own message object, and then calls the logging hooks. getLowestException follows the wrapped
 * chain to its end. getMessage prefers the message object and falls back to the base message and
 * then the wrapped exception's message.
 */
using System;

namespace Elvotra.commons.exception
{
	/// <summary>
	/// Summary description for AppException.
	/// </summary>
	internal class AppException : Exception, LoggableException, WrappableException
	{
		private System.Exception exception;
		private Elvotra.commons.util.Message messageObject;
		
		public AppException(Elvotra.commons.util.Message aMessage) 
			: base()

		{
			this.messageObject = aMessage;
			this.logMessage(aMessage);
		}

		public AppException(Elvotra.commons.util.Message aMessage, 
			System.Exception aException) 
			: base("")

		{
			this.messageObject = aMessage;
			this.exception = aException;
			
			this.logException (aException);
			this.logMessage (aMessage);
		}

		public AppException(System.String message) 
			: base()

		{
			this.messageObject = new Elvotra.commons.util.MessageImpl (message);
			this.logMessage (this.messageObject);
		}

		/// <summary>
		/// aException.Message is read in the base call, so a null argument throws before the body
		/// runs.
		/// </summary>
		public AppException(System.Exception aException) 
			: base(aException.Message)

		{
			this.exception = aException;
			
			// Reusing the wrapped exception's message object makes the outer exception report the
			// same text as the inner one.
			if (aException is WrappableException)
			{
				this.messageObject = ((WrappableException) aException).getMessageObject();
			}
			else
			{
				this.messageObject = new Elvotra.commons.util.MessageImpl (aException.Message);
			}
			
			this.logException (aException);
		}

		/// <summary>
		/// Chains to the string constructor, so the message object is built and logMessage runs
		/// before the wrapped exception is stored and logged.
		/// </summary>
		public AppException(System.String message, 
							System.Exception aException) 
			: this (message)

		{
			
			this.exception = aException;
			
			this.logException (aException);
		}

		/// <summary>
		/// Retrieves the lowest Exception in a chain of Exception.  If no 
		/// inner exception has been set then this method will return 
		/// itself.
		/// </summary>
		/// <returns></returns>
		public System.Exception getLowestException()
		{
			// Example: if A wraps B and B wraps an IOException C, and B is a WrappableException, A
			// returns B.getLowestException(), which is C. If B wraps nothing, it returns itself.
			Exception returnException = this;
			
			if (this.exception != null)
			{
				if (this.exception is WrappableException)
				{
					returnException = ((WrappableException)this.exception).getLowestException();
				}
				else
				{
					returnException = this.exception;
				}
			}
			return returnException;
		}

		/// <summary>
		/// Gets the Message from the getMessageObject method.
		/// </summary>
		/// <returns></returns>
		public string getMessage()
		{
			System.String message = "";
			
			if (this.messageObject == null)
			{
				// Reached only when a null Message was passed in. An empty or blank base message
				// then falls back to the wrapped exception's Message, if there is one.
				message = base.Message;
				
				if (((message == null) 
					|| (message.Trim().Length == 0)) 
					&& (this.exception != null))
				{
					message = this.exception.Message;
				}
				
			}
			else
			{
				message = this.messageObject.getMessageString();
			}
			return message;
		}

		/// <summary>
		/// Retrieves Message. Message is defined as a class that has a 
		/// getMessageString method which returns a message and getArguments 
		/// which returns the arguments of a message.
		/// </summary>
		/// <returns></returns>
		public Elvotra.commons.util.Message getMessageObject()
		{
			return this.messageObject;
		}
		
		/// <summary>
		/// Retrieves the innerException
		/// </summary>
		/// <returns></returns>
		public System.Exception getWrappedException()
		{
			return this.exception;
		}
		
		/// <summary>
		/// Does not print anything.
		/// </summary>
		public void  printStackTrace()
		{
		}

		/// <summary>
		/// Logging hook for an exception; does nothing.
		/// </summary>
		/// <param name="aException"></param>
		public void logException (System.Exception aException)
		{
		}

		/// <summary>
		/// Logging hook for a message; does nothing.
		/// </summary>
		/// <param name="aMessage"></param>
		public void logMessage (Elvotra.commons.util.Message aMessage)
		{
		}
	}
}
