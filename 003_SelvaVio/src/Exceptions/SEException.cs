using System;
using BellaZa.Common;

namespace SelvaVio.Exceptions
{
    /// <summary>
    /// This class is for when the Portia board ID could not be changed during a board replacement...
    /// </summary>
    public class SEExceptionBoardReplacementPortiaIDCouldNotBeChanged : SEExceptionBoardReplacement 
    {
        public SEExceptionBoardReplacementPortiaIDCouldNotBeChanged() : base() { }
    }

    /// <summary>
    /// This class is for when a device being replaced by another is not high enough in FW Version to accept replacement information...
    /// </summary>
    public class SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementSave : SEExceptionBoardReplacement
    {
        private SWVersion _versionDevice;
        private SWVersion _versionMinimum;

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

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="versionDevice"></param>
        /// <param name="versionMinimum"></param>
        public SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementSave(SWVersion versionDevice, SWVersion versionMinimum) : base() 
        {
            _versionDevice = versionDevice;
            _versionMinimum = versionMinimum;
        }
    }
}
