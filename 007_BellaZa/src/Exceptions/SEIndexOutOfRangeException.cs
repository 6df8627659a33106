/*
 * Reports an index outside allowed bounds as an SEException subtype, so it is caught apart from
 * the framework's own IndexOutOfRangeException.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEIndexOutOfRangeException : SEException
    {
        public SEIndexOutOfRangeException()
        {
        }

        public SEIndexOutOfRangeException(string message)
            : base(message)
        {
        }

        public SEIndexOutOfRangeException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
