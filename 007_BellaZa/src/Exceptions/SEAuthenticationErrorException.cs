using System;

namespace BellaZa.Exceptions
{
	/// <summary>
	/// Exception raised when an authentication error occurs.
	/// </summary>
	public class SEAuthenticationErrorException : SEException
	{
		public SEAuthenticationErrorException(): base ()
		{}

		public SEAuthenticationErrorException(string message) : base(message)
		{}

	}

}
