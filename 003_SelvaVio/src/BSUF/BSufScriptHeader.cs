/*
 * Holds and reads the 12-byte BSUF header: an 8-byte identifier that must equal VALID_IDENTIFIER,
 * then a ushort encryption type and a ushort file type. BSufScript uses GetSize to find where the
 * record bytes begin.
 */
using System;
using System.IO;
using System.Linq;

namespace SelvaVio.BSUF
{
    public class BSufScriptHeader
    {
        public static byte[] VALID_IDENTIFIER = new byte[] { 0x55, 0x66, 0xAB, 0x5F, 0x14, 0x19, 0x39, 0x66 };

        public byte[] Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        public ushort EncryptionType
        {
            get { return _encryptionType; }
            set { _encryptionType = value; }
        }

        public ushort FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        private byte[] _identifier = new byte[8];
        private ushort _encryptionType;
        private ushort _fileType;

        public BSufScriptHeader() { }

        public void Parse(BinaryReader reader)
        {
            int pos = (int)reader.BaseStream.Position;
            int count = _identifier.Length;
            // BSufScript.Parse calls this at stream position 0, so pos is 0 and the identifier
            // fills _identifier from its first byte.
            reader.Read(_identifier, pos, count);
            // A mismatch throws a plain Exception, which BSufScript.Parse catches, clears its
            // state for, and rethrows.
            if (!VALID_IDENTIFIER.SequenceEqual(_identifier))
            {
                throw new Exception();
            }
            _encryptionType = reader.ReadUInt16();
            _fileType = reader.ReadUInt16();
        }

        public void ClearData()
        {
            _identifier = new byte[8];
            _encryptionType = 0;
            _fileType = 0;
        }

        /// <summary>
        /// Identifier, encryption type and file type: 8 + 2 + 2 = 12 bytes.
        /// </summary>
        public int GetSize()
        {
            return VALID_IDENTIFIER.Length + 2 + 2;
        }
    }
}
