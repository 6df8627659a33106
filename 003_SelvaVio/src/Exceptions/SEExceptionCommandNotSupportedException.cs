/*
 * Command exception that can name a device type and a required software version. Both values are
 * given to the constructor and can later be replaced through their properties.
 */
using BellaZa.Common;

using SelvaVio.Devices;


namespace SelvaVio.Exceptions
{
    public class SEExceptionCommandNotSupportedException : SEExceptionCommand
    {
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public SWVersion RequiredVersion
        {
            get { return _version; }
            set { _version = value; }
        }
        
        /// <summary>
        /// Stays DeviceType.COUNT when the parameterless constructor is used.
        /// </summary>
        private DeviceType _deviceType = DeviceType.COUNT;
        private SWVersion _version;

        /// <summary>
        /// A command no board of the product supports, with no version that would.
        /// </summary>
        public SEExceptionCommandNotSupportedException()
        {
        }

        public SEExceptionCommandNotSupportedException(SWVersion reqVersion, DeviceType deviceType)
        {
            _deviceType = deviceType;
            _version = reqVersion;
        }
    }
}
