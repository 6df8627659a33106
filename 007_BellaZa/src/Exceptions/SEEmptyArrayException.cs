/*
 * Gives empty-array results their own SEException subclass so callers can catch them separately;
 * constructors pass arguments straight to the base.
 */
using System;

namespace BellaZa.Exceptions
{
	/// <summary>
	/// An exception for when an empty array is obtained from a call.
	/// </summary>
	public class SEEmptyArrayException : SEException
	{
		public SEEmptyArrayException() : base() { }
		public SEEmptyArrayException(string message) : base(message) { }
		public SEEmptyArrayException(string message, Exception innerException) : base(message, innerException) { }
	}
}
