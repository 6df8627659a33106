/*
 * Reports a missing argument through the SEException hierarchy rather than
 * System.ArgumentNullException, so SE-specific handlers catch it too.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEArgumentNullException : SEException
    {
        public SEArgumentNullException()
        {
        }

        public SEArgumentNullException(string message)
            : base(message)
        {
        }

        public SEArgumentNullException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
