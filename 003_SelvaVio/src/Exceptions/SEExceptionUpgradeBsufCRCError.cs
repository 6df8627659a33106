using System;
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    /// <summary>
    /// Exception for Upgrade bsuf file CRC error
    /// </summary>
    public class SEExceptionUpgradeBsufCRCError : SEException
    {
		public SEExceptionUpgradeBsufCRCError()
        {
        }
	}
}
