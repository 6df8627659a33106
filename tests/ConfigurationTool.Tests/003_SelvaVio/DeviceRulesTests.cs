/*
 * Checks device-class rules with no server: addressing, version gates, request frames and parsing
 * of reply records. ScriptedWire gives a CommManager whose reply to each request comes from the
 * function passed in, where null means no reply. It records the requests sent and the raw bytes
 * received, so each test checks both the parsed result and what went out.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BellaZa.Common;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Status;
using SelvaVio.Records.UnifiedControl;
using SelvaVio.UpgradeScript;
using Xunit;

namespace ConfigurationTool.Tests.SelvaVioTests
{
    /// <summary>
    /// Rules of the device classes that need no device: addressing, version gates, the frames a
    /// command sends and the records read back from reply bytes.
    /// </summary>
    public class DeviceRulesTests
    {
        /// <summary>
        /// Opcode of the reply to a parameter read.
        /// </summary>
        private const ushort PARAM_REPLY = 0x90;

        [Fact]
        public void DspVersionIsAskedAtTheOffsetAddressInsideTheConstructor()
        {
            // The reply carries 7 as a uint, which the constructor reads as the DSP version's
            // major.
            using (ScriptedWire wire = new ScriptedWire(r => ScriptedWire.Reply(r, PARAM_REPLY, (uint)7, (short)0)))
            {
                SEVega vega = new SEVega(0x1234, true, wire.CommManager, null, new SWVersion(), true);

                // The given 0x1234 plus the DSP offset 0x800000 gives 0x801234.
                Assert.Equal(0x801234u, vega.Address);
                Assert.Equal(7u, vega.DeviceSWVersion.Major);
                // Every request, including the one inside the constructor, went to the offset
                // address.
                Assert.All(wire.Requests, r => Assert.Equal(0x801234u, r.Destination));
            }
        }

        [Fact]
        public void GeminiAddressSplitsBackIntoCombiAndDspIndex()
        {
            uint offset = SEGemini.GetDSPAddressOffset(3, 5);

            Assert.Equal(3, SEGemini.GetCombiIndexFromDSPAddress(offset));
            Assert.Equal(5, SEGemini.GetDSPIndexFromDSPAddress(offset));
            // Swapping the two indices gives a different offset, so the order of the arguments
            // matters.
            Assert.NotEqual(offset, SEGemini.GetDSPAddressOffset(5, 3));
        }

        [Fact]
        public void CommandBelowItsVersionIsRefusedWithoutSending()
        {
            using (ScriptedWire wire = new ScriptedWire(r => null))
            {
                // With version 2.279 the board is below the 2.280 that the identity command needs.
                SEPortia portia = new SEPortia(wire.CommManager, 5, null, new SWVersion(2, 279, 0), POLESTAR_MODE.UNKNOWN, false, false);

                SEExceptionCommandNotSupportedException ex = Assert.Throws<SEExceptionCommandNotSupportedException>(
                    () => portia.Command_Portia_UnifiedAccess_GetIdentity());

                Assert.Equal(new SWVersion(2, 280, 0), ex.RequiredVersion);
                // The version check happens before sending, so the wire saw nothing.
                Assert.Empty(wire.Requests);
            }
        }

        [Fact]
        public void ParamRequestGoesOutAsACheckedFrame()
        {
            using (ScriptedWire wire = new ScriptedWire(r => ScriptedWire.Reply(r, PARAM_REPLY, (uint)42, (short)0)))
            {
                // The last false keeps the constructor from sending anything, so the parameter
                // read is the single request.
                SEPortia portia = new SEPortia(wire.CommManager, 0x10, null, new SWVersion(3, 0, 0), POLESTAR_MODE.UNKNOWN, false, false);

                Assert.Equal(42u, portia.Command_Params_Get(708).ValueUInt32);

                Packet request = wire.Requests.Single();
                Assert.Equal(0x12, request.OpCode);
                Assert.Equal(0x10u, request.Destination);
                Assert.Equal(0xFFFFFFFDu, request.Source);
                // The first two data bytes hold the index 708, little-endian.
                Assert.Equal(708, BitConverter.ToUInt16(request.Data, 0));

                // The same bytes with one payload bit changed no longer pass the checksum.
                byte[] frame = wire.Received.ToArray();
                frame[frame.Length - 3] ^= 0x01;
                // Fed one byte at a time, Parse returns true only when a whole frame passes its
                // checks; with the flipped bit none does.
                Packet parser = Packet.GetNewPacket(PacketVersion.B, 512);
                Assert.DoesNotContain(frame, b => parser.Parse(b));
            }
        }

        [Fact]
        public void IdentityIsReadFromTheReplyAndAnUnknownOneIsDropped()
        {
            ushort family = (ushort)CalroLiaProductFamily.INV_3_PHASE;
            // The lambda reads family each time it runs, so setting it later changes the next
            // reply.
            using (ScriptedWire wire = new ScriptedWire(r => ScriptedWire.Reply(r, 0x39B, family, (ushort)1, (ushort)1, (uint)0x12345678, (ushort)2)))
            {
                // With the last flag true the constructor reads the identity, the single request
                // checked below.
                SEPortia portia = new SEPortia(wire.CommManager, 0x10, null, new SWVersion(3, 0, 0), POLESTAR_MODE.UNKNOWN, false, true);

                Assert.Equal(0x341, wire.Requests.Single().OpCode);
                Assert.Equal(CalroLiaProductFamily.MULTIPLE_PHASE_INVERTER, portia.Identity.ProductFamily);
                Assert.Equal(CalroLiaProductType.JUPITER, portia.Identity.ProductType);

                // An unknown family makes RefreshIdentity drop the identity to null.
                family = 99;
                portia.RefreshIdentity();
                Assert.Null(portia.Identity);
            }
        }

        [Fact]
        public void VenusSystemStatusIsReadInItsFieldOrder()
        {
            // Values in reply order: code, 34, id, five floats, a uint, two ushorts and three
            // shorts.
            object[] status = { (ushort)ETelemCodes.VTELEM_SYS_STATUS, (ushort)34, (uint)0x801234,
                380f, 230f, 1500f, 50f, 41f, (uint)600, (ushort)2, (ushort)1, (short)0, (short)InverterMode.INVPROT_OPERATION_REGULAR_MODE, (short)1 };
            using (ScriptedWire wire = new ScriptedWire(r => ScriptedWire.Reply(r, 643, status)))
            {
                SEVenus venus = new SEVenus(0x1234, true, wire.CommManager, null, new SWVersion(1, 210, 191), new SWVersion(), false);

                SETelemetrySystemStatus sys = venus.Command_Venus_GetSysStatus();

                Assert.Equal(517, wire.Requests.Single().OpCode);
                Assert.Equal(0x801234u, sys.Header.Id);
                // Vout is the second float (230) and Freq the fourth (50).
                Assert.Equal(230f, sys.Vout);
                Assert.Equal(50f, sys.Freq);
                // OnOffSwitch is the second ushort and RelayStat the last short, both 1.
                Assert.Equal((ushort)1, sys.OnOffSwitch);
                Assert.Equal((short)1, sys.RelayStat);
                // Producing is derived from this status, with the regular operating mode.
                Assert.True(venus.GetDspOperatingData().Producing);
            }
        }
    

        /// <summary>
        /// Answers a comm board: parameter reads with 1, the count with 700, the upgrade finish with
        /// nothing and everything else with ACK.
        /// </summary>
        private static Packet CommBoardReply(Packet request)
        {
            switch (request.OpCode)
            {
                // Answers 0x12 with the value 1, 0x15 with 700 and 0x22 with nothing; any other
                // opcode gets 0x80.
                case 0x12: return ScriptedWire.Reply(request, PARAM_REPLY, (uint)1, (short)0);
                case 0x15: return ScriptedWire.Reply(request, 0x93, (ushort)700);
                case 0x22: return null;
                default: return ScriptedWire.Reply(request, 0x80);
            }
        }

        [Fact]
        public void UpgradeImageIsWrittenInChunksAtRisingOffsets()
        {
            using (ScriptedWire wire = new ScriptedWire(CommBoardReply))
            {
                SEPortia portia = new SEPortia(wire.CommManager, 0x10, null, new SWVersion(3, 0, 0), POLESTAR_MODE.UNKNOWN, false, false);

                // A 1000-byte image starting at offset 0.
                portia.DoUpgrade(0, new byte[1000], 1000, 0, 1540, portia.Bank, null);

                // Only the requests up to the finish opcode 0x22 are checked.
                Packet[] requests = wire.RequestsUntil(0x22);
                Packet[] writes = requests.Where(r => r.OpCode == 0x21).ToArray();
                // Chunks of 392 bytes: 0, 392, 784; the last holds 1000 - 784 = 216.
                Assert.Equal(new uint[] { 0, 392, 784 }, writes.Select(w => BitConverter.ToUInt32(w.Data, 0)));
                Assert.Equal(new uint[] { 392, 392, 216 }, writes.Select(w => BitConverter.ToUInt32(w.Data, 4)));
                Assert.Equal(0x22, requests.Last().OpCode);
                // The finish request carries 0 in its first four bytes.
                Assert.Equal(0u, BitConverter.ToUInt32(requests.Last().Data, 0));
            }
        }

        [Fact]
        public void ScriptResumesAtTheCommandItsUsusFileLastKept()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            DeviceSoftwareUpgradeScript script = new DeviceSoftwareUpgradeScript(DeviceType.PORTIA, null, "", Guid.NewGuid().ToString());
            foreach (SUSCommandOpCode opCode in new[] { SUSCommandOpCode.SUS_CMD_STOP, SUSCommandOpCode.SUS_CMD_SAVE, SUSCommandOpCode.SUS_CMD_STOP })
            {
                script.GenericCommands.Add(new SUSGenericCommand { OpCode = opCode, SaveState = true });
            }
            SUSFile sus = new SUSFile();
            sus.SoftwareUpgradeScripts.Add(script);
            // The file name ends in 16, which is the 0x10 the board is built with. LastState 1
            // makes the script resume at command 1.
            USUSDataHandler.SaveUSUSData(Path.Combine(dir, script.Guid + "_16.usus"), new USUSFile { DeviceID = 16, Guid = script.Guid, LastState = 1 });

            using (ScriptedWire wire = new ScriptedWire(CommBoardReply))
            {
                SEPortia portia = new SEPortia(wire.CommManager, 0x10, null, new SWVersion(3, 0, 0), POLESTAR_MODE.UNKNOWN, false, false);
                ScriptUpgrader upgrader = new ScriptUpgrader();
                // No DSP and no notifier are given; the loop below waits inline instead of through
                // a helper.
                upgrader.Action_StartUpgrade(portia, null, sus, dir, null);
                while (upgrader.IsUpgradeRunning())
                {
                    Thread.Sleep(50);
                }

                // Command 0 (stop) is skipped: the save of command 1 comes first, one stop follows.
                Assert.Equal(0x19, wire.Requests[0].OpCode);
                // Only the stop of command 2 is sent, so exactly one 0x31 request appears.
                Assert.Single(wire.Requests, r => r.OpCode == 0x31);
                // After the run, the file keeps 2, the index of the last command.
                Assert.Equal(2, USUSDataHandler.LoadUSUSData(Path.Combine(dir, script.Guid + "_16.usus")).LastState);
            }
            Directory.Delete(dir, true);
        }
    }
}
