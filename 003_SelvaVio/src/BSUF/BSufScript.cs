/*
 * Reads a BSUF script from a stream and splits its body into typed records. Parse reads the
 * 12-byte header through BSufScriptHeader, copies everything between the header and a trailing
 * two-byte CRC into RecordsData, and checks that CRC. On any failure Parse clears the state and
 * rethrows. DecryptRecordsData then replaces RecordsData according to the header's encryption
 * type, and ConvertRecordDatasToRecords cuts it into records, keeping only upgrade kinds. The
 * calls run in that order: decryption reads the header that Parse sets, and record splitting needs
 * decrypted bytes.
 */
using System;
using System.IO;
using System.Collections.Generic;

using GalroMex.Utils;

namespace SelvaVio.BSUF
{
    public class BSufScript
    {
        /// <summary>
        /// Codes are counted from 0, so SCRIPT_CMD_UPGRADE is 3 and SCRIPT_CMD_SMART_UPGRADE is 6.
        /// These two are the only codes that ConvertRecordDatasToRecords turns into record objects.
        /// </summary>
        public enum ScriptCodes
        {
            SCRIPT_CMD_HEADER = 0,
            SCRIPT_CMD_GENERAL_CMD,
            SCRIPT_CMD_ACTIVATE_PN,
            SCRIPT_CMD_UPGRADE,
            SCRIPT_CMD_SETPARAM,
            SCRIPT_CMD_RESERVED,
            SCRIPT_CMD_SMART_UPGRADE,
            SCRIPT_CMD_SMART_SETPARAM,
            SCRIPT_CMD_COMMENT
        }

        /// <summary>
        /// The header's EncryptionType is cast to this enum: 0 leaves bytes unchanged and 1 XORs
        /// them with the key. Any other value makes every decrypted byte 0.
        /// </summary>
        public enum ScriptEncrptionType
        {
            SCRIPT_ENCRYPTION_TYPE_NONE,
            SCRIPT_ENCRYPTION_TYPE_XOR
        }


        public BSufScriptHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public byte[] RecordsData
        {
            get { return _recordsData; }
            set { _recordsData = value; }
        }

        public BSufRecordScript[] Records
        {
            get { return _records; }
            set { _records = value; }
        }

        public ushort GlobalCrc
        {
            get { return _crc; }
            set { _crc = value; }
        }
        
        private BSufScriptHeader _header;
        private byte[] _recordsData;
        private BSufRecordScript[] _records;
        private ushort _crc;
        
        public BSufScript() { }

        /// <summary>
        /// Needs a header set by Parse, since it reads _header.EncryptionType. With no record data
        /// it does nothing.
        /// </summary>
        public void DecryptRecordsData(uint magicNumber)
        {
            if (_recordsData != null)
            {
                byte[] data = Decrypt(_recordsData, 0, _recordsData.Length, _header.EncryptionType, magicNumber);
                _recordsData = data;
            }
        }

        /// <summary>
        /// Walks len bytes from offset, pairing byte i with key byte i mod 4. Bytes of the result
        /// outside that span stay 0. With key {0x11,0x22,0x33,0x44}, bytes 0 and 4 both use 0x11.
        /// </summary>
        private byte[] Decrypt(byte[] value, int offset, int len, ushort encryptionType, uint magicNumber)
        {
            byte[] res = null;

            if (value == null)
            {
                return res;
            }

            res = (value != null) ? new byte[value.Length] : null;
            byte[] key = GenerateEncryptionKey(magicNumber);
            ushort index = 0;

            for (int i = 0; i < len; i++)
            {
                byte multiplier = key[index];
                res[offset + i] = Decrypt(value[offset + i], encryptionType, multiplier);
                index = (ushort)((index + 1) & 0x03);
            }

            return res;
        }

        /// <summary>
        /// Returns the four bytes of magicNumber most significant first on any machine.
        /// BitConverter gives host order, so on little-endian hosts the array is reversed. For
        /// 0x11223344 the key is {0x11,0x22,0x33,0x44}.
        /// </summary>
        private byte[] GenerateEncryptionKey(uint magicNumber)
        {
            byte[] key = BitConverter.GetBytes(magicNumber);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(key);
            }

            return key;
        }

        private byte Decrypt(byte value, ushort encriptionType, byte currentState)
        {
            switch ((ScriptEncrptionType)encriptionType)
            {
                case ScriptEncrptionType.SCRIPT_ENCRYPTION_TYPE_NONE:
                    return value;

                case ScriptEncrptionType.SCRIPT_ENCRYPTION_TYPE_XOR:
                    return (byte)(value ^ currentState);
            }

            return 0;
        }

        /// <summary>
        /// Each record is a 4-byte size, a 2-byte type, size bytes of payload and a 2-byte CRC,
        /// read little-endian until the buffer ends.
        /// </summary>
        public void ConvertRecordDatasToRecords()
        {
            if (_recordsData != null)
            {
                List<BSufRecordScript> recordList = new List<BSufRecordScript>(0);
                MemoryStream stream = new MemoryStream(_recordsData);
                BinaryReader reader = new BinaryReader(stream);

                reader.BaseStream.Position = 0;

                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    BSufRecordScript record = null;

                    uint size = reader.ReadUInt32();
                    ushort type = reader.ReadUInt16();

                    switch ((ScriptCodes)type)
                    {
                        case ScriptCodes.SCRIPT_CMD_UPGRADE:
                            record = new BSufRecordScriptUpgrade();
                            break;

                        case ScriptCodes.SCRIPT_CMD_SMART_UPGRADE:
                            record = new BSufRecordScriptSmartUpgrade();
                            break;

                        default:
                            // A record of another code is passed over: its data and its CRC.
                            reader.BaseStream.Position += size + 2;
                            break;
                    }

                    if (record != null)
                    {
                        // A record whose parsing or CRC read throws is dropped, and the loop
                        // carries on from wherever the stream was left.
                        try
                        {
                            record.Size = size;
                            record.Type = type;
                            record.ParseData(reader);
                            record.Crc = reader.ReadUInt16();
                            recordList.Add(record);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                // When no record was parsed, Records keeps whatever it held before.
                if (recordList != null && recordList.Count > 0)
                {
                    _records = recordList.ToArray();
                }
            }
        }

        /// <summary>
        /// Empties the existing header object in place rather than discarding it, then drops the
        /// record bytes, the records and the stored CRC.
        /// </summary>
        private void ClearData()
        {
            if (_header != null)
            {
                _header.ClearData();
            }
            _recordsData = null;
            _records = null;
            _crc = 0;
        }

        #region Parsing ---
        /// <summary>
        /// Rereads the whole stream and passes 0x5A5A and the span after the 8-byte identifier and
        /// before the 2-byte CRC to Crc16.Calc. For a 100-byte file this covers bytes 8 to 97, so
        /// the encryption and file type fields are included.
        /// </summary>
        private bool CalculateCRC(BinaryReader reader)
        {
            reader.BaseStream.Position = 0;
            int dataLength = (int)reader.BaseStream.Length;
            byte[] data = new byte[dataLength];
            reader.Read(data, 0, dataLength);
            ushort crc = Crc16.Calc(0x5A5A, data, BSufScriptHeader.VALID_IDENTIFIER.Length,
                            data.Length - BSufScriptHeader.VALID_IDENTIFIER.Length - 2);

            return crc == _crc;
        }

        public void Parse(BinaryReader reader)
        {
            try
            {
                if (reader == null)
                {
                    throw new Exception();
                }

                reader.BaseStream.Position = 0;
                _header = new BSufScriptHeader();
                _header.Parse(reader);
                int pos = (int)reader.BaseStream.Position;
                // The record bytes are whatever remains after the 12-byte header and the 2-byte
                // CRC, so a 100-byte file yields 86.
                int count = (int)reader.BaseStream.Length - _header.GetSize() - 2;
                _recordsData = new byte[count];
                reader.Read(_recordsData, 0, count);
                _crc = reader.ReadUInt16();
                if (!CalculateCRC(reader))
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // Any failure, including a null reader, a wrong identifier or a CRC mismatch,
                // leaves the object cleared before the same exception reaches the caller.
                ClearData();
                throw;
            }
        }
        #endregion
    }
}
