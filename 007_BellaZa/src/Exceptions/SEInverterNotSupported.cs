/*
 * Tells an unsupported inverter apart from other SE failures by type alone; the constructors only
 * forward message and cause to SEException.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEInverterNotSupported : SEException
    {
        public SEInverterNotSupported()
        {
        }

        public SEInverterNotSupported(string message)
            : base(message)
        {
        }

        public SEInverterNotSupported(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
