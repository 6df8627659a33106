using System;
using System.IO;

namespace SelvaVio.BSUF
{
    /// <summary>
    /// Record to setup a parameter
    /// </summary>
    public class BSufRecordScriptSetParam : BSufRecordScript
    {
        private UInt16 _idMask;
        private UInt16 _index;
        private uint _value;
        private byte[] _strValue;

        /// <summary>
        /// Mask to fetch
        /// </summary>
        public ushort IdMask
        {
            get { return _idMask; }
            set { _idMask = value; }
        }
        /// <summary>
        /// Location
        /// </summary>
        public ushort Index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Value to apply 
        /// </summary>
        public uint Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Value to apply (if it is a string)
        /// </summary>
        public byte[] StringValue
        {
            get { return _strValue; }
            set { _strValue = value; }
        }

        public BSufRecordScriptSetParam()
            : base()
        {
        }

        /// <summary>
        /// Populates the info from a stream of bytes
        /// </summary>
        /// <param name="reader"></param>
        public override void ParseData(BinaryReader reader)
        {
            _idMask = reader.ReadUInt16();
            _index = reader.ReadUInt16();
            _value = reader.ReadUInt32();
            const UInt32 fixedLength = 2 + 2 + 4; // id_mask + index + value
            if (Size < fixedLength)
            {
                throw new InvalidDataException("Set param record size is smaller than its fixed fields.");
            }
            UInt32 remainingLength = Size - fixedLength;
            if (remainingLength > int.MaxValue ||
                (reader.BaseStream.CanSeek && remainingLength > reader.BaseStream.Length - reader.BaseStream.Position))
            {
                throw new InvalidDataException("Set param record size exceeds the available data.");
            }
            if (remainingLength > 0)
            {
                _strValue = reader.ReadBytes((int)remainingLength);
            }
        }
    }
}
