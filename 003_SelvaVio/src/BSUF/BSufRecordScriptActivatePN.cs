/*
 * Holds a script record whose payload is a single 16-bit index, which ParseData reads from a
 * BinaryReader.
 */
using System;
using System.IO;

namespace SelvaVio.BSUF
{
    public class BSufRecordScriptActivatePN : BSufRecordScript
    {
        ushort _index;

        #region Properties
        public ushort Index
        {
            get { return _index; }
            set { _index = value; }
        }
        #endregion

        public BSufRecordScriptActivatePN()
            : base()
        {
        }

        public override void ParseData(BinaryReader reader)
        {
            // Consumes exactly two bytes, little-endian as BinaryReader reads them.
            _index = reader.ReadUInt16();
        }
    }
}
