using BellaZa.Common;


namespace BellaZa.Exceptions
{
	/// <summary>
	/// SESWVersionMismatchException is a custom exception that is raised with respect to SWVersion comparison.
	/// </summary>

	public class SESWVersionMismatchException : SEException
	{
		#region Constructors

		/// <summary>
		/// Constructor that takes two SWVersion objects as parameters. 
		/// By Default the fail type is NO_MATCH.
		/// </summary>

		public SESWVersionMismatchException(SWVersion versionFailed, SWVersion versionCheckAgainst): this(versionFailed, versionCheckAgainst, SWFailType.NO_MATCH)
		{
		}

		/// <summary>
		/// Constructor that takes two SWVersion objects and the Fail type.
		/// </summary>

		public SESWVersionMismatchException(SWVersion versionFailed, SWVersion versionCheckAgainst, SWFailType failType)
		{
			// Nothing to Do.
		}
		#endregion Constructors
	}
}
