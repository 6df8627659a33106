/*
 * Rejects an unsupported site location as its own SEException subtype; it has no fields, so all
 * detail travels in the message and inner exception.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SELocationNotSupported : SEException
    {
        public SELocationNotSupported()
        {
        }

        public SELocationNotSupported(string message)
            : base(message)
        {
        }

        public SELocationNotSupported(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
