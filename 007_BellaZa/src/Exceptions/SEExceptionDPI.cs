/*
 * Exception for DPI parameter errors; the message passes unchanged to SEException.
 */
using System;

namespace BellaZa.Exceptions
{
    /// <summary>
    /// Exception liée aux parametres DPIs
    /// </summary>
    public class SEExceptionDPI : SEException
    {
        public SEExceptionDPI(string message)
            : base(message)
        {

        }
    }
}
