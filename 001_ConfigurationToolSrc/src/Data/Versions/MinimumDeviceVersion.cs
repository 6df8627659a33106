/*
 * Pairs a device type with the lowest firmware version it may run, in a form XmlSerializer can
 * read and write. Inverter.IsOkByVersions compares a DSP's power version against MinVersion.
 */
using System.Windows.Forms;

using System.Xml;
using System.Xml.Serialization;

using SelvaVio.Devices;
using BellaZa.Common;

using ConfigurationTool.Src.Data;


namespace ConfigurationTool.Src.Data.Versions
{
    public class MinimumDeviceVersion
    {
        #region Members

        private DeviceType _deviceType = DeviceType.NONE;
        private SWVersion _minVersion = new SWVersion();

        #endregion

        #region Prop / Public

        [XmlElement("DeviceType")]
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        [XmlElement("MinVersion")]
        public SWVersion MinVersion
        {
            get { return _minVersion; }
            set { _minVersion = value; }
        }

        #endregion

        #region CC

        /// <summary>
        /// Explicit constructor used by XmlSerializer.
        /// </summary>
        public MinimumDeviceVersion()
        {
        }

        public MinimumDeviceVersion(DeviceType deviceType, SWVersion version)
        {
            _deviceType = deviceType;
            _minVersion = version;
        }

        /// <summary>
        /// Copies another entry and gives it its own SWVersion through the copy constructor. A null
        /// source keeps the defaults of DeviceType.NONE and a new SWVersion, and a null MinVersion
        /// becomes a new SWVersion.
        /// </summary>
        public MinimumDeviceVersion(MinimumDeviceVersion minVersion)
        {
            if (minVersion != null)
            {
                _deviceType = minVersion.DeviceType;
                _minVersion = minVersion.MinVersion != null ? new SWVersion(minVersion.MinVersion) : new SWVersion();
            }
        }

        #endregion
    }
}
