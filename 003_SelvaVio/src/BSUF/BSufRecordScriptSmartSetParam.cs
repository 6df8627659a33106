/*
 * Parses a script record that carries an offset, an index, a 32-bit value and an optional trailing
 * byte string. ParseData reads the fixed eight bytes first and keeps whatever the record's Size
 * leaves over as the string.
 */
using System;
using System.IO;

namespace SelvaVio.BSUF
{
    public class BSufRecordScriptSmartSetParam : BSufRecordScript
    {
        ushort _offset;
        ushort _index;        
        uint _value;
        byte[] _strValue;

        #region Properties
        public ushort Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public ushort Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public uint Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public byte[] StringValue
        {
            get { return _strValue; }
            set { _strValue = value; }
        }
        #endregion

        public BSufRecordScriptSmartSetParam()
            : base()
        {
        }

        public override void ParseData(BinaryReader reader)
        {
            _offset = reader.ReadUInt16();
            _index = reader.ReadUInt16();
            _value = reader.ReadUInt32();
            // The string length is what remains of Size after the eight fixed bytes; for Size 14
            // that is 14 - 8 = 6 bytes.
            uint strValueLenSize = this.Size - 2 /*_offset*/ - 2 /*_index*/ - 4 /*_value*/;
            // When Size is exactly 8 nothing is read and StringValue stays null.
            if(strValueLenSize > 0)
                _strValue = reader.ReadBytes((int)strValueLenSize);
        }
    }
}
