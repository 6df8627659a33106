using System;
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    /// <summary>
    /// Exception class for an upgrade device type that does not match the comm devices supplied.
    /// </summary>
    public class SEExceptionUpgradeDeviceTypeDoesNotMatchCommDevicesSupplied : SEException
    {
        public SEExceptionUpgradeDeviceTypeDoesNotMatchCommDevicesSupplied() : base() { }
    }

    /// <summary>
    /// Exception class for Commissioning.
    /// </summary>
    public class SEExceptionCommissioningTest : SEException
    {
        public SEExceptionCommissioningTest() : base() {}
    }
}
