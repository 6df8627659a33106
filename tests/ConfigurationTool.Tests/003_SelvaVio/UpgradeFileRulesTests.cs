/*
 * Checks the upgrade-file code paths that need no device. A smart-upgrade .bsuf record is
 * assembled in memory, parsed and turned into a SUS script, whose device type, supported version
 * and three commands are checked; a second offset must make script generation throw. A board
 * replacement file is saved to a fresh temporary folder, loaded back by serial and checked field
 * by field, and a load for another serial returns null.
 */
using System;
using System.IO;
using BellaZa.Common;
using SelvaVio.BoardReplacement;
using SelvaVio.BoardReplacement.BRDData;
using SelvaVio.BSUF;
using SelvaVio.Devices;
using SelvaVio.UpgradeScript;
using Xunit;

namespace ConfigurationTool.Tests.SelvaVioTests
{
    /// <summary>
    /// The upgrade and board replacement files, with no device: a .bsuf record turned into a SUS
    /// script, and a board replacement file written and read back.
    /// </summary>
    public class UpgradeFileRulesTests
    {
        /// <summary>
        /// Builds the record's raw bytes: ten ushort fields led by offset, then a uint 1540 and
        /// four data bytes, so Size is 10*2 + 4 + 4 = 28.
        /// </summary>
        private static BSufRecordScriptSmartUpgrade SmartUpgradeRecord(ushort offset)
        {
            MemoryStream data = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(data);
            foreach (ushort field in new ushort[] { offset, 2, 0, 5, 1, 0, 0, 3, 0, 0 })
            {
                writer.Write(field);
            }
            writer.Write(1540u);
            writer.Write(new byte[] { 1, 2, 3, 4 });

            BSufRecordScriptSmartUpgrade record = new BSufRecordScriptSmartUpgrade();
            record.Size = (uint)data.Length;
            // Parsing reads from a new stream over a copy of the bytes, which starts at position
            // 0; the writer's stream is left at its end.
            record.ParseData(new BinaryReader(new MemoryStream(data.ToArray())));
            return record;
        }

        [Fact]
        public void SmartUpgradeRecordBecomesAStopUpgradeResetScriptForItsBoard()
        {
            DeviceSoftwareUpgradeScript script = SmartUpgradeRecord(0x200).GenerateSusUpgradeScript();
            script.PopulateCommandData();

            Assert.Equal(DeviceType.VENUS, script.DeviceType);
            Assert.Equal(new SWVersion(2, 0, 5), script.SupportedVersions[2].MatchingDeviceVersions[0].MatchingVersion);
            // Commands are expected in the order Stop, Upgrade, Reset, with the reset's
            // CommandIndex of 2 matching its place in the list.
            Assert.IsType<SUSCommandStop>(script.Commands[0]);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, ((SUSCommandUpgrade)script.Commands[1]).DATFile.ProgramData);
            Assert.Equal(250u, ((SUSCommandReset)script.Commands[2]).ResetDelayInMiliSeconds);
            Assert.Equal(2, script.Commands[2].CommandIndex);
        }

        [Fact]
        public void SmartUpgradeForABoardWithoutScriptsIsRefused()
        {
            // Offset 0x1400 instead of 0x200 must make generation throw; any exception type
            // passes.
            Assert.ThrowsAny<Exception>(() => SmartUpgradeRecord(0x1400).GenerateSusUpgradeScript());
        }

        [Fact]
        public void BoardReplacementFileIsReadBackFromItsNamedFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            BRDFile saved = new BRDFile();
            saved.CommBoardID = 0x1234;
            saved.ReplacementSoftwareType = DeviceType.VENUS;
            saved.DeviceVersionOfDataStored = new SWVersion(1, 210, 191);
            saved.ParameterDataList = new System.Collections.Generic.List<BRDParameterData> { new BRDParameterData(7, "3", true) };

            BRDDataHandler.SaveBRDFile(0x801234, DeviceType.VENUS, dir, saved);
            BRDFile loaded = BRDDataHandler.LoadBRDFile(0x801234, DeviceType.VENUS, dir);

            // The expected name is built from the comm board ID 0x1234 stored in the file and the
            // serial 0x801234 passed to SaveBRDFile, so the file must be in dir under exactly that
            // name.
            string name = new FirmwareBoardReplacer().GetBoardReplacementFileName(0x1234, 0x801234, DeviceType.VENUS);
            Assert.True(File.Exists(Path.Combine(dir, name)));
            Assert.Equal(DeviceType.VENUS, loaded.ReplacementSoftwareType);
            Assert.Equal(new SWVersion(1, 210, 191), loaded.DeviceVersionOfDataStored);
            Assert.Equal("3", loaded.ParameterDataList[0].Value);
            Assert.Null(BRDDataHandler.LoadBRDFile(0x801235, DeviceType.VENUS, dir));
            Directory.Delete(dir, true);
        }
    }
}
