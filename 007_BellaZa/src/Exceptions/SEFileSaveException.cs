/*
 * Marks failed file saves with a dedicated SEException subclass; its three constructors forward
 * message and cause unchanged to the base.
 */
using System;

namespace BellaZa.Exceptions
{
	/// <summary>
	/// An exception for when a file cannot be saved.
	/// </summary>
	public class SEFileSaveException : SEException
	{
		public SEFileSaveException() : base() { }
		public SEFileSaveException(string message) : base(message) { }
		public SEFileSaveException(string message, Exception innerException) : base(message, innerException) { }
	}
}
