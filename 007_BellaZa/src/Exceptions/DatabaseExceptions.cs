using System;

namespace BellaZa.Exceptions
{
    /// <summary>
    /// Exception launch when a database table is in a wrong format.
    /// </summary>
    public class SEDBTableFormatException : SEException
    {
        /// <summary>
        /// Constructor of the exception.
        /// </summary>
        /// <param name="message"> Error Message</param>
        public SEDBTableFormatException(string message)
            : base(message)
        {

        }
    }

    /// <summary>
    /// Exception launch when trying to add a DbRecord in a DbTable when it already exist.
    /// </summary>
    public class SEDBRecordExistException : SEException
    {
        /// <summary>
        /// Constructor of the exception.
        /// </summary>
        /// <param name="message"> Error Message</param>
        public SEDBRecordExistException(string message)
            : base(message)
        {

        }
    }

    /// <summary>
    /// Exception launch when a files doesn't exist.
    /// </summary>
    public class SEDBNotExistException : SEException
    {
        /// <summary>
        /// Constructor of the exception.
        /// </summary>
        public SEDBNotExistException(string dbNotExistPath)
            : base(dbNotExistPath)
        {
        }
    }

}
