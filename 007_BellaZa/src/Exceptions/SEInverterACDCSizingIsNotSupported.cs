/*
 * Separates a failed inverter AC/DC sizing from a merely unsupported inverter, so callers can
 * handle the two cases in separate catch clauses.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SEInverterACDCSizingIsNotSupported : SEException
    {
        public SEInverterACDCSizingIsNotSupported()
        {
        }

        public SEInverterACDCSizingIsNotSupported(string message)
            : base(message)
        {
        }

        public SEInverterACDCSizingIsNotSupported(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
