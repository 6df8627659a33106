/*
 * Gives a panel rejected for a site its own SEException subtype, so catch blocks can single it out
 * or handle it together with every other SE error.
 */
using System;

namespace BellaZa.Exceptions
{
    public class SESolarPanelNotSupportedForLocation : SEException
    {
        public SESolarPanelNotSupportedForLocation()
        {
        }

        public SESolarPanelNotSupportedForLocation(string message)
            : base(message)
        {
        }

        public SESolarPanelNotSupportedForLocation(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

    }
}
