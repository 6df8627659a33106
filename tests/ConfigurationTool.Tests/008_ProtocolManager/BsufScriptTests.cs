/*
 * Builds .bsuf scripts with XScriptMaker into memory and reads them back through
 * XScriptMaker.ReadRecords or the SelvaVio BSUF loader, always with the same XOR key. The tests
 * check record codes, lengths, data and CRCs after a round trip, and that a second Generate gives
 * identical bytes. They also check the header's records size and the error messages for a flipped
 * byte, a missing magic and an oversized record length. MakeBsuf keeps its maker in m_Maker so
 * tests can compare the read records with the ones it made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalroMex.Utils;
using ProtocolManager;
using Xunit;

namespace ConfigurationTool.Tests.ProtocolManagerTests
{
    public class BsufScriptTests
    {
        private const uint KEY = 0x1A2B3C4D;

        private XScriptMaker m_Maker;

        /// <summary>
        /// Adds a plain upgrade record with 5 data bytes, then a POLESTAR smart upgrade record with
        /// 3 data bytes, and writes the whole file to a memory stream.
        /// </summary>
        private byte[] MakeBsuf()
        {
            m_Maker = new XScriptMaker((ushort)XScriptMaker.ScriptEncrptionType.SCRIPT_ENCRYPTION_TYPE_XOR, 1, KEY);
            m_Maker.AddUpgrade(7, 3, 21, 140, 0xDEADBEEF, new byte[] { 1, 2, 3, 4, 5 }, 5);
            Records.XVersion ver = new Records.XVersion { Major = 3, Minor = 21, Build = 140 };
            m_Maker.AddSmartUpgrade(XScriptMaker.ScriptOffset.POLESTAR, ver, new Records.XVersion(),
                new Records.XVersion { Major = 9 }, 0x1234, new byte[] { 9, 8, 7 }, 3);
            MemoryStream ms = new MemoryStream();
            m_Maker.Generate(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// ReadRecords takes a path, so the bytes go through a temporary file, which the finally
        /// deletes whether or not reading throws.
        /// </summary>
        private static List<XScriptRecord> Read(byte[] file)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, file);
                return XScriptMaker.ReadRecords(path, KEY);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MadeScriptReadsBackWithCodesLengthsAndCrcs()
        {
            byte[] file = MakeBsuf();
            List<XScriptRecord> records = Read(file);

            Assert.Equal(2, records.Count);
            Assert.Equal((ushort)XScriptOpCode.OPCODE_UPGRADE, records[0].m_Code);
            Assert.Equal((ushort)XScriptOpCode.OPCODE_UPGRADE_SMART, records[1].m_Code);
            // Each length is a run of two-byte fields, four more bytes and the data: 8 + 4 + 5 =
            // 17 for the upgrade and 20 + 4 + 3 = 27 for the smart upgrade.
            Assert.Equal(2u * 4 + 4 + 5, records[0].m_Len);
            Assert.Equal(2u * 10 + 4 + 3, records[1].m_Len);
            for (int i = 0; i < 2; i++)
            {
                // Only the first m_Len bytes of the maker's buffer are compared.
                Assert.Equal(new ArraySegment<byte>(m_Maker.m_Records[i].m_Data, 0, (int)records[i].m_Len), records[i].m_Data);
                Assert.Equal(m_Maker.m_Records[i].Crc(), records[i].Crc());
            }
            // The same maker writes the same file again.
            MemoryStream again = new MemoryStream();
            m_Maker.Generate(again);
            Assert.Equal(file, again.ToArray());
        }

        [Fact]
        public void BoardLibraryPassesOverARecordItDoesNotFlash()
        {
            m_Maker = new XScriptMaker((ushort)XScriptMaker.ScriptEncrptionType.SCRIPT_ENCRYPTION_TYPE_XOR, 1, KEY);
            m_Maker.AddSetParam(1, 12, 0, "ab");
            m_Maker.AddUpgrade(0x300, 3, 21, 140, 0xDEADBEEF, new byte[] { 1, 2, 3, 4, 5 }, 5);
            MemoryStream made = new MemoryStream();
            m_Maker.Generate(made);
            // The board library's header has no records size: the file is written without it.
            List<byte> file = new List<byte>(made.ToArray());
            // Drops the last two bytes, then the four bytes at offset 12 that the header-size test
            // reads as the records size. It then appends the bytes of a CRC-16, computed from seed
            // 0x5A5A over everything after the 8-byte magic, so the shortened file still passes
            // its check.
            file.RemoveRange(file.Count - 2, 2);
            file.RemoveRange(12, 4);
            file.AddRange(BitConverter.GetBytes(Crc16.Calc(0x5A5A, file.ToArray(), 8, file.Count - 8)));
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, file.ToArray());
                SelvaVio.BSUF.BSufScript script = SelvaVio.BSUF.BSUFScriptDataHandler.LoadBsufDataScript(path, KEY);
                script.ConvertRecordDatasToRecords();

                // The set-param record leaves no entry in Records. The one that remains is the
                // upgrade, matched to the maker's second record by its CRC.
                SelvaVio.BSUF.BSufRecordScript upgrade = Assert.Single(script.Records);
                Assert.IsType<SelvaVio.BSUF.BSufRecordScriptUpgrade>(upgrade);
                Assert.Equal(m_Maker.m_Records[1].Crc(), upgrade.Crc);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileWithOneFlippedByteIsRefused()
        {
            byte[] file = MakeBsuf();
            // A single flipped bit halfway through the file must be reported as a CRC failure.
            file[file.Length / 2] ^= 0x01;

            Exception ex = Assert.ThrowsAny<Exception>(() => Read(file));
            Assert.Equal("Crc error", ex.Message);
        }

        [Fact]
        public void FileWithoutTheScriptMagicIsRefused()
        {
            byte[] file = MakeBsuf();
            file[0] = 0;

            Assert.Equal("Invalid Identifier", Assert.ThrowsAny<Exception>(() => Read(file)).Message);
        }

        [Fact]
        public void RecordsAreStoredEncryptedAndHeaderCountsTheirSize()
        {
            byte[] file = MakeBsuf();
            // magic(8) + type + version + records size(4): the size counts each record's 8 framing bytes
            Assert.Equal(17u + 8 + 27 + 8, BitConverter.ToUInt32(file, 12));
            // the first record's length (17) is not in the file as plain bytes
            Assert.NotEqual(17u, BitConverter.ToUInt32(file, 16));
        }

        [Fact]
        public void RecordLongerThanTheLimitIsRefused()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(XScriptMaker.ScriptHeaderMagic);
            bw.Write((ushort)0);
            bw.Write((ushort)0);
            bw.Write((uint)XScriptRecord.MAX_DATA_LEN + 1);
            bw.Write((ushort)XScriptOpCode.OPCODE_UPGRADE);
            byte[] buf = ms.ToArray();
            // The CRC is computed over everything after the magic with the same seed, so the file
            // passes the CRC check and the oversized length is what gets it refused.
            bw.Write(Crc16.Calc(0x5A5A, buf, 8, buf.Length - 8));

            Assert.Equal("Record length too large", Assert.ThrowsAny<Exception>(() => Read(ms.ToArray())).Message);
        }
    }
}
