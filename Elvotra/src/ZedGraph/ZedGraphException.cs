using System;

namespace ZedGraph
{
	/// <summary>
	/// An exception class to announce internal errors in ZedGraph
	/// </summary>
	public class ZedGraphException : System.ApplicationException
	{
		/// <summary>
		/// The constructor that passes the error message down to be handled
		/// by <see cref="ApplicationException" />
		/// </summary>
		/// <param name="message">
		/// The error message.
		/// </param>
		public ZedGraphException( string message ) : base( message )
		{
		}

		/// <summary>
		/// A constructor that passes no explicit error message to the base class.
		/// </summary>
		public ZedGraphException() : base()
		{
		}
	}
}
