/*
 * A record read from a binary .bsuf upgrade script: its length, code and CRC, the fields it parses
 * from its data, and the SUS upgrade script it turns into. Records name their board by its protocol
 * offset.
 */
using System.IO;
using GalroMex.SDP.Packets;
using SelvaVio.Devices;
using SelvaVio.UpgradeScript;

namespace SelvaVio.BSUF
{
    public abstract class BSufRecordScript
    {
        private uint _size;
        private ushort _type;
        private ushort _crc;

        /// <summary>
        /// Length of the record's data in bytes.
        /// </summary>
        public uint Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Code of the record.
        /// </summary>
        public ushort Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public ushort Crc
        {
            get { return _crc; }
            set { _crc = value; }
        }

        /// <summary>
        /// Reads the record's fields from its data.
        /// </summary>
        public abstract void ParseData(BinaryReader reader);

        /// <summary>
        /// The SUS upgrade script the record stands for; null for a record that upgrades nothing.
        /// </summary>
        public virtual DeviceSoftwareUpgradeScript GenerateSusUpgradeScript()
        {
            return null;
        }

        /// <summary>
        /// The board a protocol offset belongs to; COUNT for an offset that names no board the
        /// upgrade scripts handle.
        /// </summary>
        protected DeviceType GetDeviceTypeByOffset(ushort offset)
        {
            switch ((ProtocolOffsets)offset)
            {
                case ProtocolOffsets.PROT_POLESTAR_OFFSET:
                    return DeviceType.PORTIA;
                case ProtocolOffsets.PROT_VENUSMNGR_OFFSET:
                    return DeviceType.VENUS;
                case ProtocolOffsets.PROT_VENUSPWR_OFFSET:
                    return DeviceType.VENUS_POWER;
                case ProtocolOffsets.PROT_JUPITERMNGR_OFFSET:
                    return DeviceType.JUPITER;
                case ProtocolOffsets.PROT_JUPITERPWR_OFFSET:
                    return DeviceType.JUPITER_POWER;
                case ProtocolOffsets.PROT_VEGA_OFFSET:
                    return DeviceType.VEGA;
                case ProtocolOffsets.PROT_COMBI_OFFSET:
                    return DeviceType.GEMINI;
                default:
                    return DeviceType.COUNT;
            }
        }
    }
}
