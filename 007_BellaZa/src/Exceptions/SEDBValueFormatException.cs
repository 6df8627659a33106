namespace BellaZa.Exceptions
{
	/// <summary>
	/// SEDBValueFormatException is a custom exception that is raised with respect to DatabaseLayer exceptions.
	/// </summary>
	public class SEDBValueFormatException : SEException
	{
		#region Constructors
		public SEDBValueFormatException(string message) : base(message)
		{
			
		}
		#endregion Constructors
	}
}
