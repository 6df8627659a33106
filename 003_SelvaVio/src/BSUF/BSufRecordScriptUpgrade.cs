/*
 * Parses an upgrade record from a BSUF script and turns it into a DeviceSoftwareUpgradeScript.
 * ParseData reads a device type, a three-part version and a checksum, then keeps the rest of the
 * record as the image data. GenerateSusUpgradeScript builds from those fields a script for Portia
 * devices with one version rule based on the parsed version and three generic commands: stop,
 * upgrade and reset, in that order. ParseData has to run first, because the script is built only
 * from the parsed fields.
 */
using System;
using System.IO;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.UpgradeScript;
using BellaZa.Exceptions;

namespace SelvaVio.BSUF
{
    public class BSufRecordScriptUpgrade : BSufRecordScript
    {
        ushort _type;
        ushort _versionMajor;
        ushort _versionMinor;
        ushort _versionBuild;
        uint _checkSum;
        byte[] _data;

        #region Properties
        public ushort DevType
        {
            get { return _type; }
            set { _type = value; }
        }

        public ushort VersionMajor
        {
            get { return _versionMajor; }
            set { _versionMajor = value; }
        }

        public ushort VersionMinor
        {
            get { return _versionMinor; }
            set { _versionMinor = value; }
        }

        public ushort VersionBuild
        {
            get { return _versionBuild; }
            set { _versionBuild = value; }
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

        public BSufRecordScriptUpgrade()
        {
        }

        public override void ParseData(BinaryReader reader)
        {
            _type = reader.ReadUInt16();
            _versionMajor = reader.ReadUInt16();
            _versionMinor = reader.ReadUInt16();
            _versionBuild = reader.ReadUInt16();
            _checkSum = reader.ReadUInt32();
            // The fixed header is 12 bytes, so a record with Size 1036 leaves 1024 bytes of image
            // data.
            uint dataSize = this.Size - 2 /*_type*/ - 2 /*versionMajor*/ - 2 /*versionMinor*/ - 2 /*_versionBuild*/ - 4 /*_checkSum*/;
            // With no bytes left the image is not read and Data stays null.
            if(dataSize > 0)
                _data = reader.ReadBytes((int)dataSize);            
        }

        public override DeviceSoftwareUpgradeScript GenerateSusUpgradeScript()
        {
            DeviceSoftwareUpgradeScript retVal = new DeviceSoftwareUpgradeScript();
            // Only the type code 0x300 is accepted; every other code maps to COUNT and is rejected
            // on the next line.
            retVal.DeviceType = _type == 0x300 ? DeviceType.PORTIA : DeviceType.COUNT;
            if (retVal.DeviceType != DeviceType.PORTIA)
            {
                throw new Exception(String.Format("Device Type of upgrade Script (0x3) is not Portia, it is {0}", _type));
            }

            SUSSupportedVersionData versionData = new SUSSupportedVersionData();
            retVal.SupportedVersions.Add(versionData);
            versionData.Comments = "";
            versionData.DeviceType = retVal.DeviceType;

            MatchingDeviceVersionType mdverType = new MatchingDeviceVersionType();
            versionData.MatchingDeviceVersions.Add(mdverType);
            // A record with version 3.2.1 yields a rule of type Smaller with 3.2.1 as its matching
            // version.
            mdverType.MatchingVersion = new  BellaZa.Common.SWVersion(_versionMajor, _versionMinor, _versionBuild);
            mdverType.VersionRuleType = MatchingDeviceVersionType.RuleType.Smaller;

            SUSGenericCommand command0 = new SUSGenericCommand();
            command0.OpCode = SUSCommandOpCode.SUS_CMD_STOP;
            command0.SaveState = true;
            retVal.GenericCommands.Add(command0);

            SUSGenericCommand command1 = new SUSGenericCommand();
            command1.OpCode = SUSCommandOpCode.SUS_CMD_UPGRADE;
            command1.SaveState = true;
            // The upgrade command's parameters are positional: the image bytes, then the checksum
            // as a decimal string, then a zero written as "0".
            command1.CommandParams.Add(Data);
            command1.CommandParams.Add(CheckSum.ToString());
            command1.CommandParams.Add(((UInt32)0).ToString());
            retVal.GenericCommands.Add(command1);

            // The reset command is added last, so it follows stop and upgrade in GenericCommands.
            SUSGenericCommand command2 = new SUSGenericCommand();
            command2.OpCode = SUSCommandOpCode.SUS_CMD_RESET;
            command2.CommandParams.Add("250");
            command2.SaveState = true;
            retVal.GenericCommands.Add(command2);

            retVal.Comments = "";
            // A new GUID is generated on each call, so two scripts built from the same record
            // differ in Guid.
            retVal.Guid = Guid.NewGuid().ToString();

            return retVal;
        }
    }
}
