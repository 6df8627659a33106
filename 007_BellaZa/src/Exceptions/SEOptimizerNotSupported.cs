/*
 * Flags an unsupported optimizer with a dedicated SEException subtype that carries nothing but the
 * optional message and inner cause passed to its base.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEOptimizerNotSupported : SEException
    {
        public SEOptimizerNotSupported()
        {
        }

        public SEOptimizerNotSupported(string message)
            : base(message)
        {
        }

        public SEOptimizerNotSupported(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
