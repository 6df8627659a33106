namespace BellaZa.Exceptions
{
    /// <summary>
    /// SEInvalidDatabase is a custom exception that is raised with respect to
    /// ZenmeTix exceptions.
    /// </summary>

    public class SEInvalidDatabaseData : SEException
    {
        #region Constructors
        public SEInvalidDatabaseData(string message) : base(message)
        {
            // Nothing to do.
        }
        #endregion Constructors
    }
}
