namespace BellaZa.Exceptions
{
	/// <summary>
	/// SEDBRecordNotExistException is a custom exception that is raised with respect to DatabaseLayer exceptions.
	/// </summary>
	public class SEDBRecordNotExistException : SEException
	{
		#region Constructors
		public SEDBRecordNotExistException(string message) : base(message)
		{
			// Nothing to do.
		}
		#endregion Constructors
	}
}
