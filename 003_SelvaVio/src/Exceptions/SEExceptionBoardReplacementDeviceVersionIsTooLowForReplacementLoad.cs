/*
 * Board-replacement exception reporting the device's software version together with the minimum
 * version, both given to the constructor.
 */
using BellaZa.Common;

namespace SelvaVio.Exceptions
{
    public class SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementLoad : SEExceptionBoardReplacement
    {
        public SWVersion VersionDevice
        {
            get { return _versionDevice; }
            set { _versionDevice = value; }
        }

        public SWVersion VersionMinimum
        {
            get { return _versionMinimum; }
            set { _versionMinimum = value; }
        }
        
        private SWVersion _versionDevice;
        private SWVersion _versionMinimum;

        public SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementLoad(SWVersion versionDevice, SWVersion versionMinimum)
        {
            _versionDevice = versionDevice;
            _versionMinimum = versionMinimum;
        }
    }
}
