/*
 * Carries one firmware upgrade step: a software-type code, the version to install, a minimum and a
 * maximum version, a checksum and the image bytes, all exposed for XML serialization. Each version
 * field starts out as 0,0,0. The copy constructor builds new BsufVersionData objects and a new
 * byte array, so a copy shares none of these with its source. RunCommand only changes the device's
 * default timeout and then writes the saved value back.
 */
using System;
using SelvaVio.Devices;
using System.Xml.Serialization;
using SelvaVio.Records.Status;

namespace SelvaVio.BSUF
{
    [Serializable]
    public class BsufSmartUpgrade : BsufRecord
    {
        /// <summary>
        /// Known values for SWType, typed as ushort to match the field.
        /// </summary>
        public const ushort SW_TYPE_VENUS_MNGR = 0x0200;
        public const ushort SW_TYPE_POLESTAR = 0x0300;
        public const ushort SW_TYPE_JUPITER_MNGR = 0x0800;
        public const ushort SW_TYPE_VEGA = 0x0A00;
        public const ushort SW_TYPE_COMBI = 0x0B00;
        public const ushort SW_TYPE_VENUS_PWR = 0x0D00;
        public const ushort SW_TYPE_JUPITER_PWR = 0x0E00;
        public const ushort SW_TYPE_BOOT_LOADER = 0x1400;

        private ushort _swType;
        /// <summary>
        /// Starting non-null means that a record made by the parameterless constructor, or read
        /// from XML that lacks this element, still has a version of 0,0,0.
        /// </summary>
        private BsufVersionData _upgradeVersionData = new BsufVersionData(0,0,0);
        private BsufVersionData _minVersionData = new BsufVersionData(0, 0, 0);
        private BsufVersionData _maxVersionData = new BsufVersionData(0, 0, 0);
        private uint _checksum;
        private byte[] _data;

        [XmlElement("SWType")]
        public ushort SWType
        {
            get { return _swType; }
            set { _swType = value; }
        }

        [XmlElement("UpgradeVersionData")]
        public BsufVersionData UpgradeVersionData
        {
            get { return _upgradeVersionData; }
            set { _upgradeVersionData = value; }
        }

        [XmlElement("MinVersionData")]
        public BsufVersionData MinVersionData
        {
            get { return _minVersionData; }
            set { _minVersionData = value; }
        }

        [XmlElement("MaxVersionData")]
        public BsufVersionData MaxVersionData
        {
            get { return _maxVersionData; }
            set { _maxVersionData = value; }
        }
        
        [XmlElement("Checksum")]
        public uint Checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        [XmlArray("Data")]
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// XmlSerializer needs this constructor; the version fields keep their 0,0,0 initializers
        /// until a setter replaces them.
        /// </summary>
        public BsufSmartUpgrade() {}

        /// <summary>
        /// The version objects and the data array are stored as given, without copying, so later
        /// changes the caller makes to them show up in this record.
        /// </summary>
        public BsufSmartUpgrade(ushort swType, BsufVersionData upgradeVersion, BsufVersionData minVersion, BsufVersionData maxVersion, uint checksum, byte[] data, uint size, RecordType type, ushort crc) : base(size, type, crc)
        {
            _swType = swType;
            _upgradeVersionData = upgradeVersion;
            _minVersionData = minVersion;
            _maxVersionData = maxVersion;
            _checksum = checksum;
            _data = data;
        }

        public BsufSmartUpgrade(BsufSmartUpgrade smartUpgrade) : base(smartUpgrade)
        {
            if (smartUpgrade != null)
            {
                _swType = smartUpgrade.SWType;
                // A null source version leaves the 0,0,0 default in place, so the copy never has a
                // null version, even when the source does.
                if (smartUpgrade.UpgradeVersionData != null)
                {
                    _upgradeVersionData = new BsufVersionData(smartUpgrade.UpgradeVersionData);
                }
                if (smartUpgrade.MinVersionData != null)
                {
                    _minVersionData = new BsufVersionData(smartUpgrade.MinVersionData);
                }
                if (smartUpgrade.MaxVersionData != null)
                {
                    _maxVersionData = new BsufVersionData(smartUpgrade.MaxVersionData);
                }
                _checksum = smartUpgrade.Checksum;
                // A null Data in the source stays null in the copy.
                if (smartUpgrade.Data != null)
                {
                    var length = smartUpgrade.Data.Length;
                    _data = new byte[length];
                    Array.Copy(smartUpgrade.Data, _data, length);
                }
            }
        }

        public override void RunCommand(ObneViaDevice commDevice, ISEBSUFUpgradeNotifiable notifier)
        {
            // Returns without effect when no device is given.
            if (commDevice == null)
            {
                return;
            }
            // The original value is kept so it can be written back. For example, a timeout of 3000
            // is set to 6000 and then back to 3000, which leaves the device as it was.
            var commDefaultTimeout = commDevice.DeviceDefaultTimeout;
            commDevice.DeviceDefaultTimeout = commDefaultTimeout*2;
            commDevice.DeviceDefaultTimeout = commDefaultTimeout;
        }
    }
}
