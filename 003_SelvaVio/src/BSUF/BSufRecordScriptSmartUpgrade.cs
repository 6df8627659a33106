/*
 * Decodes a smart-upgrade script record from a binary stream and turns it into a device software
 * upgrade script. ParseData fills the offset, three version triples, the checksum and the trailing
 * payload, which GenerateSusUpgradeScript later reads back. Generation maps the offset to a device
 * type, then adds three version conditions built from the minimum, maximum and upgrade versions.
 * It finishes with a stop, upgrade and reset command sequence. The public properties expose the
 * same fields, so values can also be set directly before generating.
 */
using System.IO;
namespace SelvaVio.BSUF
{
public class BSufRecordScriptSmartUpgrade : BSufRecordScript
{
#region Fields
    #region Members
        /// <summary>
        /// Used only to choose the device type during generation; an offset that maps to COUNT
        /// makes generation throw.
        /// </summary>
        private ushort _offset;
        /// <summary>
        /// Each version is kept as three separate ushorts (major, minor, build) and combined into
        /// an SWVersion only when the script is generated.
        /// </summary>
        private ushort _upgradeVersionMajor;
        private ushort _upgradeVersionMinor;
        private ushort _upgradeVersionBuild;
        private ushort _minVersionMajor;
        private ushort _minVersionMinor;
        private ushort _minVersionBuild;
        private ushort _maxVersionMajor;
        private ushort _maxVersionMinor;
        private ushort _maxVersionBuild;
        /// <summary>
        /// Handed to the upgrade command as its decimal string, for example "305419896", not hex.
        /// </summary>
        private uint _checkSum;
        /// <summary>
        /// Holds every byte of the record after the 24 fixed bytes; when there are none it keeps
        /// its previous value, which is null on a new instance.
        /// </summary>
        private byte[] _data;
    #endregion
#endregion

#region Properties
        public ushort Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        public ushort UpgradeVersionMajor
        {
            get { return _upgradeVersionMajor; }
            set { _upgradeVersionMajor = value; }
        }
        public ushort UpgradeVersionMinor
        {
            get { return _upgradeVersionMinor; }
            set { _upgradeVersionMinor = value; }
        }
        public ushort UpgradeVersionBuild
        {
            get { return _upgradeVersionBuild; }
            set { _upgradeVersionBuild = value; }
        }
        public ushort MinVersionMajor
        {
            get { return _minVersionMajor; }
            set { _minVersionMajor = value; }
        }
        public ushort MinVersionMinor
        {
            get { return _minVersionMinor; }
            set { _minVersionMinor = value; }
        }
        public ushort MinVersionBuild
        {
            get { return _minVersionBuild; }
            set { _minVersionBuild = value; }
        }
        public ushort MaxVersionMajor
        {
            get { return _maxVersionMajor; }
            set { _maxVersionMajor = value; }
        }
        public ushort MaxVersionMinor
        {
            get { return _maxVersionMinor; }
            set { _maxVersionMinor = value; }
        }
        public ushort MaxVersionBuild
        {
            get { return _maxVersionBuild; }
            set { _maxVersionBuild = value; }
        }
        public uint CheckSum
        {
            get { return _checkSum; }
            set { _checkSum = value; }
        }        
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
#endregion
#region Constructors
        
        /// <summary>
        /// BSufRecordScriptSmartUpgrade class constructor.
        /// </summary>
        public BSufRecordScriptSmartUpgrade()
        {
        }
#endregion

        /// <summary>
        /// Overrides BSufRecord.ParseData.
        /// </summary>
        /// <param name="reader"></param>
        public override void ParseData(BinaryReader reader)
        {
            // These reads must stay in exactly this order because they follow the record's binary
            // layout; BinaryReader reads each value little-endian, so the bytes 0x06 0x00 give an
            // offset of 6.
            _offset = reader.ReadUInt16();
            _upgradeVersionMajor = reader.ReadUInt16();
            _upgradeVersionMinor = reader.ReadUInt16();
            _upgradeVersionBuild = reader.ReadUInt16();
            _minVersionMajor = reader.ReadUInt16();
            _minVersionMinor = reader.ReadUInt16();
            _minVersionBuild = reader.ReadUInt16();
            _maxVersionMajor = reader.ReadUInt16();
            _maxVersionMinor = reader.ReadUInt16();
            _maxVersionBuild = reader.ReadUInt16();
            _checkSum = reader.ReadUInt32();

            // Ten ushorts (20 bytes) plus the uint checksum (4 bytes) make 24 fixed bytes; for a
            // Size of 100 this leaves 76 payload bytes.
            uint remainSize = Size - 2 - 2 - 2 - 2 - 2 - 2 - 2 - 2 - 2 - 2 - 4; // reduce all fixed fields and the length of the checkSum

            // A record of exactly 24 bytes gives a remainder of 0, so no payload is read.
            if (remainSize > 0)
            {
                // ReadBytes returns fewer bytes than requested if the stream ends early, so Data
                // can be shorter than remainSize.
                _data = reader.ReadBytes((int)remainSize);
            }
        }

        /// <summary>
        /// Generate a SUS for this BSufRecordScript
        /// </summary>
        /// <returns>DeviceSoftwareUpgradeScript</returns>
        public override SelvaVio.UpgradeScript.DeviceSoftwareUpgradeScript GenerateSusUpgradeScript()
        {
            // new a SUS 
            SelvaVio.UpgradeScript.DeviceSoftwareUpgradeScript result
                = new SelvaVio.UpgradeScript.DeviceSoftwareUpgradeScript();

            // The device type is resolved first because all three conditions copy it from
            // result.DeviceType.
            SelvaVio.Devices.DeviceType deviceType = GetDeviceTypeByOffset(_offset);
            // COUNT is treated as no match, so generation stops with an exception before any
            // condition or command is built.
            if (deviceType == Devices.DeviceType.COUNT)
            {
                throw (new System.Exception(string.Format("Offset in smart upgrade Script (0x6) cannot be recognized, it is {0}", _offset)));
            }

            result.DeviceType = deviceType;

            // - add supported version data min check
            SelvaVio.UpgradeScript.SUSSupportedVersionData condition1 
                = new SelvaVio.UpgradeScript.SUSSupportedVersionData();
            result.SupportedVersions.Add(condition1);
            condition1.Comments = "";
            condition1.DeviceType = result.DeviceType;
            SelvaVio.UpgradeScript.MatchingDeviceVersionType items1
                = new SelvaVio.UpgradeScript.MatchingDeviceVersionType();
            condition1.MatchingDeviceVersions.Add(items1);
            items1.MatchingVersion = new BellaZa.Common.SWVersion(_minVersionMajor, _minVersionMinor, _minVersionBuild);
            // The minimum version gets rule Greater, while the maximum and upgrade versions below
            // get Smaller; each bound is a separate entry in SupportedVersions, each holding one
            // matching version.
            items1.VersionRuleType = SelvaVio.UpgradeScript.MatchingDeviceVersionType.RuleType.Greater;
            
            // - add supported version data max check
            SelvaVio.UpgradeScript.SUSSupportedVersionData condition2
               = new SelvaVio.UpgradeScript.SUSSupportedVersionData();
            result.SupportedVersions.Add(condition2);
            condition2.Comments = "";
            condition2.DeviceType = result.DeviceType;
            SelvaVio.UpgradeScript.MatchingDeviceVersionType items2
                = new SelvaVio.UpgradeScript.MatchingDeviceVersionType();
            condition2.MatchingDeviceVersions.Add(items2);
            items2.MatchingVersion = new BellaZa.Common.SWVersion(_maxVersionMajor, _maxVersionMinor, _maxVersionBuild);
            items2.VersionRuleType = SelvaVio.UpgradeScript.MatchingDeviceVersionType.RuleType.Smaller;

            // - add supported version data upgrade check
            SelvaVio.UpgradeScript.SUSSupportedVersionData condition3
               = new SelvaVio.UpgradeScript.SUSSupportedVersionData();
            result.SupportedVersions.Add(condition3);
            condition3.Comments = "";
            condition3.DeviceType = result.DeviceType;
            SelvaVio.UpgradeScript.MatchingDeviceVersionType items3
                = new SelvaVio.UpgradeScript.MatchingDeviceVersionType();
            condition3.MatchingDeviceVersions.Add(items3);
            items3.MatchingVersion = new BellaZa.Common.SWVersion(_upgradeVersionMajor, _upgradeVersionMinor, _upgradeVersionBuild);
            // With a minimum of 1.0.0, a maximum of 3.0.0 and an upgrade version of 2.0.0, the
            // three entries carry 1.0.0 Greater, 3.0.0 Smaller and 2.0.0 Smaller.
            items3.VersionRuleType = SelvaVio.UpgradeScript.MatchingDeviceVersionType.RuleType.Smaller;

            // - command (stop current script)
            SelvaVio.UpgradeScript.SUSGenericCommand cmd1 = new SelvaVio.UpgradeScript.SUSGenericCommand();
            // Commands are added in the order stop, upgrade, reset, and each one sets SaveState to
            // true.
            cmd1.OpCode = SelvaVio.UpgradeScript.SUSCommandOpCode.SUS_CMD_STOP;
            cmd1.SaveState = true;
            result.GenericCommands.Add(cmd1);

            // - command(upgrade)
            SelvaVio.UpgradeScript.SUSGenericCommand cmd2 = new SelvaVio.UpgradeScript.SUSGenericCommand();
            cmd2.OpCode = SelvaVio.UpgradeScript.SUSCommandOpCode.SUS_CMD_UPGRADE;
            cmd2.SaveState = true;
            // The parameters are positional: the payload array itself, then the checksum string,
            // then the literal "0"; Data is null here if a new record had no payload.
            cmd2.CommandParams.Add(Data);
            cmd2.CommandParams.Add(CheckSum.ToString());
            cmd2.CommandParams.Add("0");
            result.GenericCommands.Add(cmd2);

            // - commands (reset)
            SelvaVio.UpgradeScript.SUSGenericCommand cmd3 = new SelvaVio.UpgradeScript.SUSGenericCommand();
            cmd3.OpCode = SelvaVio.UpgradeScript.SUSCommandOpCode.SUS_CMD_RESET;
            // The reset command takes the single literal parameter "250".
            cmd3.CommandParams.Add("250");
            cmd3.SaveState = true;
            result.GenericCommands.Add(cmd3);

            result.Comments = "";
            // A new Guid is made on every call, so generating twice from the same record gives
            // scripts with different Guids.
            result.Guid = System.Guid.NewGuid().ToString();
 
            return result;
        }
    }    
}
