/*
 * Holds a BSUF file's identifier, encryption type, file type, records and global CRC as an
 * XML-serializable object, and checks the header against fixed expected values. The identifier is
 * compared byte by byte with BSufScriptHeader.VALID_IDENTIFIER, and the CRC with a constant.
 * Neither check reads the records.
 */
namespace SelvaVio.BSUF
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;

    #endregion

    [Serializable]
    [XmlRootAttribute("Bsuf")]
    public class Bsuf
    {
        #region Private Fields

        /// <summary>
        /// Starts as an 8-byte array, but the setter accepts null or any length, and
        /// IsIdentifierValid then rejects it.
        /// </summary>
        private byte[] _identifier = new byte[8];
        private EncryptionType _encryptionType;
        private FileType _fileType;
        private BsufRecord[] _records;
        /// <summary>
        /// GlobalCrc is 16-bit, unlike BsufState.Crc, which is 32-bit.
        /// </summary>
        private ushort _crc;

        #endregion // Private Fields

        #region Public Properties

        [XmlArray("Identifier")]
        public byte[] Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        [XmlElement("EncryptionType")]
        public EncryptionType EncryptionType
        {
            get { return _encryptionType; }
            set { _encryptionType = value; }
        }

        [XmlElement("FileType")]
        public FileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        [XmlArray("Records")]
        public BsufRecord[] Records
        {
            get { return _records; }
            set { _records = value; }
        }

        [XmlElement("GlobalCrc")]
        public ushort GlobalCrc
        {
            get { return _crc; }
            set { _crc = value; }
        }

        #endregion // Public Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Bsuf()
        {
        }

        #endregion // Constructors

        /// <summary>
        /// Returns true only when the identifier is non-null, has exactly VALID_IDENTIFIER's length
        /// and matches it at every position. A null or wrong-length identifier gives false without
        /// comparing any bytes.
        /// </summary>
        public bool IsIdentifierValid()
        {
            bool ret = false;
            if (_identifier != null && _identifier.Length == BSufScriptHeader.VALID_IDENTIFIER.Length)
            {
                ret = true;
                int len = _identifier.Length;
                for (int i = 0; i < len; i++)
                {
                    byte val = _identifier[i];
                    byte valid = BSufScriptHeader.VALID_IDENTIFIER[i];

                    ret &= val == valid;

                    // Once ret is false it can't become true again, so the loop stops at the first
                    // differing byte.
                    if (!ret)
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Compare the contents of a BSUF file's global CRC variable with an occurrence of a value known to be the actual result of a CRC check performed over the file.
        /// </summary>
        public bool IsCRCValid()
        {
            // The result depends on _crc alone: true only when it equals this fixed value.
            UInt16 validCrc = 0x5A5A;
            return validCrc == _crc;
        }
    }
}
