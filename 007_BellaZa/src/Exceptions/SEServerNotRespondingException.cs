/*
 * Signals a server call that got no answer; the two-argument constructor lets callers keep the
 * underlying failure attached as the inner cause.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEServerNotRespondingException : SEException
    {
        public SEServerNotRespondingException()
        {
        }

        public SEServerNotRespondingException(string message)
            : base(message)
        {
        }

        public SEServerNotRespondingException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
