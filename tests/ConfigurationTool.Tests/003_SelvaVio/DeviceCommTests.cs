using System;
using BellaZa.Common;
using DeviceStandIn;
using GalroMex.SDP;
using ObneVia.Connections;
using ObneVia.Connections.Types;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.UnifiedControl;
using Xunit;

namespace ConfigurationTool.Tests.DeviceTests
{
    /// <summary>
    /// The device classes of 003 over the program's TCP connection, against the device stand-in
    /// started on a free loopback port.
    /// </summary>
    public class DeviceCommTests : IDisposable
    {
        private readonly StandInServer _server = Program.CreateServer(DeviceType.VENUS);
        private readonly CommManager _commManager;

        public DeviceCommTests()
        {
            // Port 0 lets the operating system pick a free port; _server.Port is read after Start,
            // so it holds the port actually bound.
            _server.Start(0);
            _commManager = new CommManager(new ConnectionParams("stand-in", false, typeof(TCPConnection), "127.0.0.1", (uint)_server.Port));
            _commManager.StartConnection();
        }

        public void Dispose()
        {
            // The connection is closed first, while the server it talks to is still running.
            _commManager.CloseConnection();
            _server.Dispose();
        }

        private SEPortia StartPortia(uint? id)
        {
            // A null id makes the board answer as the master, and an explicit id addresses that
            // board. The first test expects the constructor to replace the empty version and the
            // -1 mode with values read from the board.
            return new SEPortia(_commManager, id, null, new SWVersion(), (POLESTAR_MODE)(-1), true, true);
        }

        [Fact]
        public void PortiaStartReadsIdVersionModeAndIdentity()
        {
            SEPortia portia = StartPortia(null);

            Assert.Equal(Program.MASTER_ID, portia.ID);
            Assert.True(portia.GetIsOkByMinimumDeviceSWVersion());
            Assert.Equal(_server.Master.Dsp.Mode, portia.PolestarMode);
            Assert.Equal(CalroLiaProductFamily.SINGLE_PHASE_INVERTER, portia.Identity.ProductFamily);
        }

        [Fact]
        public void SlaveListLeadsToTheSlaveBoard()
        {
            SEPortia master = StartPortia(null);

            Assert.True(master.GetIsRS485Master());
            Assert.Equal(1u, master.GetNumOfRS485Slaves());
            // Index 0 is the only slave; its id starts a second SEPortia on the same connection.
            SEPortia slave = StartPortia(master.GetRS485SlaveID(0));
            Assert.Equal(Program.SLAVE_ID, slave.ID);
            Assert.Equal(CalroLiaProductFamily.MULTIPLE_PHASE_INVERTER, slave.Identity.ProductFamily);
        }

        [Fact]
        public void DspParameterSetWithSaveIsReadBack()
        {
            SEVenus dsp = new SEVenus(StartPortia(null).Address, true, _commManager, null, new SWVersion(), null, true);

            dsp.Command_Params_Set(new SEParam(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX, 2600u), true, true);

            Assert.Equal(2600u, dsp.Command_Params_Get(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).ValueUInt32);
        }

        [Fact]
        public void VenusBuildComesFromItsKnownChecksum()
        {
            _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_VER_CHECKSUM).Value = 0x4F906672;

            SWVersion version = new SEVenus(StartPortia(null).Address, true, _commManager, null, new SWVersion(), null, true).Command_Device_Version();

            Assert.Equal(0x4F906672u, version.CheckSum);
            Assert.Equal(1u, version.Build);
        }

        [Fact]
        public void VenusStatusReadsProducingUntilAStopAndAgainAfterAReset()
        {
            SEVenus dsp = new SEVenus(StartPortia(null).Address, true, _commManager, null, new SWVersion(), null, true);

            Assert.True(dsp.GetDspOperatingData().Producing);
            // After Stop the board is no longer turned on; Reset(true) brings it back to
            // producing, which the two reads around it check.
            dsp.Command_Device_Stop();
            Assert.False(dsp.GetDspOperatingData().TurnedOn);
            dsp.Command_Device_Reset(true);
            Assert.True(dsp.GetDspOperatingData().Producing);
        }

        [Fact]
        public void LcdShowsAnotherScreenAfterAButtonPress()
        {
            SEPortia portia = StartPortia(null);
            string before = portia.Command_Portia_Get_Lcd_Data();

            Assert.True(portia.Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE.DOWN, PORTIA_BUTTONS_DURATION.LCD_DISPLAY_SHORT));
            string after = portia.Command_Portia_Get_Lcd_Data();

            Assert.Equal(80, after.Length);
            // Only the screen change is checked, so the test holds for any two different
            // 80-character screens.
            Assert.NotEqual(before, after);
        }

        [Fact]
        public void NackOfAnIndexPastTheCountThrows()
        {
            SEPortia portia = StartPortia(null);

            // Valid indices run from 0 to count - 1; asking for the count itself gets a NACK,
            // which surfaces as this exception.
            Assert.Throws<SEExceptionCommandNackReceived>(() => portia.Command_Params_Get((ushort)portia.Command_Params_Get_Count()));
        }

        [Fact]
        public void BoardThatDoesNotAnswerTimesOut()
        {
            // No board answers at SLAVE_ID + 1, so the TimeoutException comes out of the SEPortia
            // constructor itself.
            Assert.Throws<TimeoutException>(() => StartPortia(Program.SLAVE_ID + 1));
        }
    }
}
