using System;

namespace ObneVia.Exceptions
{
    /// <summary>
    /// Exception thrown when opening a connection while the connection is already open
    /// </summary>
    public class SEExceptionConnectionAlreadyOpen : Exception
    {
        public SEExceptionConnectionAlreadyOpen()
        {
        }

        public SEExceptionConnectionAlreadyOpen(string message)
            : base(message)
        {
        }
    }
    
    /// <summary>
    /// Exception thrown when the connection is being accessed improperly or errored
    /// </summary>
    public class SEConnectionAccessException : Exception
    {
        public SEConnectionAccessException()
        {
        }

        public SEConnectionAccessException(string message)
            : base(message)
        {
        }
    }
}
