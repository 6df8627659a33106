/*
 * Gives failed downloads their own SEException subclass, so a catch can target them apart from
 * save or empty-array errors.
 */
using System;

namespace BellaZa.Exceptions
{
	/// <summary>
	/// An exception for when a file cannot be downloaded.
	/// </summary>
	public class SEFileDownloadException : SEException
	{
		public SEFileDownloadException() : base() { }
		public SEFileDownloadException(string message) : base(message) { }
		public SEFileDownloadException(string message, Exception innerException) : base(message, innerException) { }
	}
}
