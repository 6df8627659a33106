/*
 * A record of a .bsuf upgrade kept as XML (the Bsuf file and its state): its size, type and CRC, and
 * the command it stands for. The record kinds are listed so that the serializer knows them.
 */
using System;
using System.Xml.Serialization;
using SelvaVio.Devices;

namespace SelvaVio.BSUF
{
    [Serializable]
    [XmlInclude(typeof(BsufHeader))]
    [XmlInclude(typeof(BsufGeneralCommand))]
    [XmlInclude(typeof(BsufSetParam))]
    [XmlInclude(typeof(BsufSmartUpgrade))]
    [XmlInclude(typeof(BsufUpgrade))]
    public abstract class BsufRecord
    {
        private uint _size;
        private RecordType _type;
        private ushort _crc;

        [XmlElement("Size")]
        public uint Size
        {
            set { _size = value; }
            get { return _size; }
        }

        [XmlElement("Type")]
        public RecordType Type
        {
            set { _type = value; }
            get { return _type; }
        }

        [XmlElement("Crc")]
        public ushort Crc
        {
            set { _crc = value; }
            get { return _crc; }
        }

        public BsufRecord() {}

        public BsufRecord(uint size, RecordType type, ushort crc)
        {
            _size = size;
            _type = type;
            _crc = crc;
        }

        public BsufRecord(BsufRecord record)
        {
            if (record != null)
            {
                _size = record.Size;
                _type = record.Type;
                _crc = record.Crc;
            }
        }

        /// <summary>
        /// Whether the record may be run.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Runs the record's command against the board.
        /// </summary>
        public abstract void RunCommand(ObneViaDevice commDevice, ISEBSUFUpgradeNotifiable notifier);
    }
}
