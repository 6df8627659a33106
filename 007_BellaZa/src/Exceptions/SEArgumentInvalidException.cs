/*
 * Marks an argument that is present but unacceptable; its three constructors only forward message
 * and cause to SEException and add no state of their own.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEArgumentInvalidException : SEException
    {
        public SEArgumentInvalidException()
        {
        }

        public SEArgumentInvalidException(string message)
            : base(message)
        {
        }

        public SEArgumentInvalidException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
