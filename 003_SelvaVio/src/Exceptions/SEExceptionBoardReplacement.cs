/*
 * Board-replacement exceptions that derive from SEException, so a handler for
 * SEExceptionBoardReplacement also catches both subclasses declared here. One subclass carries no
 * data. The other reports the device's software version together with the version of the stored
 * data.
 */
using BellaZa.Common;
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    public class SEExceptionBoardReplacement : SEException 
    {
        public SEExceptionBoardReplacement() : base() { }
    }

    public class SEExceptionBoardReplacementPortiaIDForReplacedBoardDoesNotMatchStoredPortiaID : SEExceptionBoardReplacement
    {
        public SEExceptionBoardReplacementPortiaIDForReplacedBoardDoesNotMatchStoredPortiaID() : base() { }
    }

    public class SEExceptionBoardReplacementBoardSWVersionIsBelowStoredDataSWVersion : SEExceptionBoardReplacement
    {
        public SWVersion VersionDevice
        {
            get { return _versionDevice; }
            set { _versionDevice = value; }
        }

        public SWVersion VersionData
        {
            get { return _versionData; }
            set { _versionData = value; }
        }
        

        private SWVersion _versionDevice;
        private SWVersion _versionData;

        /// <summary>
        /// Both versions are kept as passed and can later be replaced through their properties.
        /// </summary>
        public SEExceptionBoardReplacementBoardSWVersionIsBelowStoredDataSWVersion(SWVersion versionDevice, SWVersion versionData)
        {
            _versionDevice = versionDevice;
            _versionData = versionData;
        }
    }


}
