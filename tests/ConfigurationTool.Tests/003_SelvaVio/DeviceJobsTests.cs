using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BellaZa.Common;
using DeviceStandIn;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using ObneVia.Connections;
using ObneVia.Connections.Types;
using SelvaVio.BoardReplacement;
using SelvaVio.CommissioningTest;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.UpgradeScript;
using Xunit;

namespace ConfigurationTool.Tests.SelvaVioTests
{
    /// <summary>
    /// The firmware upgrade, board replacement and commissioning test jobs of 003 against the device
    /// stand-in, started on a free loopback port.
    /// </summary>
    public class DeviceJobsTests : IDisposable
    {
        private readonly StandInServer _server = Program.CreateServer(DeviceType.VENUS);
        private readonly CommManager _commManager;
        /// <summary>
        /// A GUID-named directory per test instance, so files written by one test are never found
        /// by another.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// One notifier per test; a job reports a failure into its Error, which stays null when
        /// every step succeeds.
        /// </summary>
        private readonly JobNotifier _notifier = new JobNotifier();
        private readonly SEPortia _portia;
        private readonly SEVenus _venus;

        public DeviceJobsTests()
        {
            Directory.CreateDirectory(_dir);
            _server.Start(0);
            _commManager = new CommManager(new ConnectionParams("stand-in", false, typeof(TCPConnection), "127.0.0.1", (uint)_server.Port));
            _commManager.StartConnection();
            // A null id makes the board answer as the master, so _portia is the master comm board.
            _portia = new SEPortia(_commManager, null, null, new SWVersion(), (POLESTAR_MODE)(-1), true, true);
            // The DSP is addressed through the comm board's address, so both objects go through
            // the one connection.
            _venus = new SEVenus(_portia.Address, true, _commManager, null, new SWVersion(), null, true);
        }

        public void Dispose()
        {
            // The CommManager is not closed (see ScriptedWire.Dispose).
            _server.Dispose();
            Directory.Delete(_dir, true);
        }

        private static void WaitWhile(Func<bool> running)
        {
            // Polls every 50 ms and gives up after 120 s without failing; the asserts that follow
            // then report a job that never finished.
            Stopwatch watch = Stopwatch.StartNew();
            while (running() && watch.Elapsed.TotalSeconds < 120)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// A .sus file upgrading the comm board while its version is below majorBelow: stop, upgrade, reset.
        /// </summary>
        private SUSFile PortiaScript(int majorBelow)
        {
            // The script goes through a file and LoadSUSData, so the XML form is parsed as in real
            // use. majorBelow fills the Major of a Smaller rule, and the Guid is fixed so the
            // .usus file name can be built in the test.
            string path = Path.Combine(_dir, "portia.sus");
            File.WriteAllText(path, "<SUSFile xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<SoftwareUpgradeScripts><DeviceSoftwareUpgradeScript><DeviceType>PORTIA</DeviceType><SupportedVersions><SUSSupportedVersionData>" +
                "<DeviceType>PORTIA</DeviceType><MatchingDeviceVersions><MatchingDeviceVersionType><MatchingVersion><Major>" + majorBelow + "</Major></MatchingVersion>" +
                "<VersionRuleType>Smaller</VersionRuleType></MatchingDeviceVersionType></MatchingDeviceVersions></SUSSupportedVersionData></SupportedVersions><Commands>" +
                "<SUSGenericCommand><OpCode>SUS_CMD_STOP</OpCode><SaveState>true</SaveState></SUSGenericCommand>" +
                "<SUSGenericCommand><OpCode>SUS_CMD_UPGRADE</OpCode><CommandParams><anyType xsi:type=\"xsd:base64Binary\">" + Convert.ToBase64String(new byte[1000]) + "</anyType>" +
                "<anyType xsi:type=\"xsd:string\">0</anyType><anyType xsi:type=\"xsd:string\">0</anyType></CommandParams><SaveState>true</SaveState></SUSGenericCommand>" +
                "<SUSGenericCommand><OpCode>SUS_CMD_RESET</OpCode><CommandParams><anyType xsi:type=\"xsd:string\">250</anyType></CommandParams><SaveState>true</SaveState></SUSGenericCommand>" +
                "</Commands><Guid>0f8fad5b-d9cb-469f-a165-70867728950e</Guid></DeviceSoftwareUpgradeScript></SoftwareUpgradeScripts></SUSFile>");
            return SUSDataHandler.LoadSUSData(path);
        }

        [Fact]
        public void SusScriptUpgradesTheCommBoardAndKeepsItsLastState()
        {
            ScriptUpgrader upgrader = new ScriptUpgrader();

            upgrader.Action_StartUpgrade(_portia, _venus, PortiaScript(99), _dir, _notifier);
            WaitWhile(upgrader.IsUpgradeRunning);

            Assert.Null(_notifier.Error);
            // The unmatched script in the next test reads 250 before any upgrade, so 251 shows the
            // upgrade took effect.
            Assert.Equal(251u, _portia.DeviceSWVersion.Minor);
            // The script stopped the board first; the reset at its end leaves it running again.
            Assert.False(_server.Master.Stopped);
            // The .usus file name is the script Guid and the board's id joined by an underscore.
            string usus = Path.Combine(_dir, "0f8fad5b-d9cb-469f-a165-70867728950e_" + Program.MASTER_ID + ".usus");
            // LastState 2 is the zero-based index of the reset, the last of the three commands,
            // each with SaveState true.
            Assert.Equal(2, USUSDataHandler.LoadUSUSData(usus).LastState);
        }

        [Fact]
        public void SusScriptWhoseVersionRuleDoesNotMatchDoesNothing()
        {
            ScriptUpgrader upgrader = new ScriptUpgrader();

            // A Major of 2 makes the Smaller rule fail for this board, so no command of the script
            // may run.
            upgrader.Action_StartUpgrade(_portia, _venus, PortiaScript(2), _dir, _notifier);
            WaitWhile(upgrader.IsUpgradeRunning);

            Assert.Equal(0, upgrader.NumberUpgraded);
            Assert.Equal(250u, _portia.Command_Device_Version().Minor);
            // No .usus file means the job never got as far as keeping a state.
            Assert.Empty(Directory.GetFiles(_dir, "*.usus"));
        }

        [Fact]
        public void BoardReplacementLoadPutsBackTheSavedDspParameters()
        {
            FirmwareBoardReplacer replacer = new FirmwareBoardReplacer();
            // The directory is attached before saving, so the .brdf file lands in _dir and can be
            // counted below.
            replacer.AttachFileDirectory(_dir);
            uint saved = _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).Value;

            replacer.Action_StartBoardReplacement_Save(_portia, _venus, DeviceType.VENUS, _notifier);
            // Changing the parameter by one between save and load makes the restore visible.
            _venus.Command_Params_Set(new SEParam(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX, saved + 1), true, true);
            // Save and load are called without WaitWhile, so the asserts rely on both finishing
            // before they return.
            replacer.Action_StartBoardReplacement_Load(_portia, _venus, DeviceType.VENUS, _notifier);

            // The save wrote exactly one board replacement file.
            Assert.Single(Directory.GetFiles(_dir, "*.brdf"));
            Assert.Equal(saved, _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).Value);
        }

        [Fact]
        public void CommBoardReplacementPutsBackEveryDayOfEnergy()
        {
            FirmwareBoardReplacer replacer = new FirmwareBoardReplacer();
            replacer.AttachFileDirectory(_dir);
            _portia.Command_Portia_SetEnergyStatistic(5, 3f);
            // Two separate days are set, and after the save both are zeroed, so the load must put
            // back each one by itself.
            _portia.Command_Portia_SetEnergyStatistic(366, 12.5f);

            replacer.Action_StartBoardReplacement_Save(_portia, _venus, DeviceType.PORTIA, _notifier);
            _portia.Command_Portia_SetEnergyStatistic(5, 0f);
            _portia.Command_Portia_SetEnergyStatistic(366, 0f);
            replacer.Action_StartBoardReplacement_Load(_portia, _venus, DeviceType.PORTIA, _notifier);

            Assert.Null(_notifier.Error);
            Assert.Equal(3f, _portia.Command_Portia_GetEnergyStatistic(5));
            Assert.Equal(12.5f, _portia.Command_Portia_GetEnergyStatistic(366));
        }

        [Fact]
        public void CommissioningTestPassesWhereTheInverterTripsAndFailsWhereItDoesNot()
        {
            // The test scans 12.5 V around the nominal 230 V: a first under-voltage limit of 220 V trips
            // there, the default first over-voltage limit of 265 V does not.
            _venus.Command_Params_Set(new SEParam(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MIN2, 2200u), true, true);
            CommissioningTester tester = new CommissioningTester();
            // Only the DSP is given; results come back in LastResultData keyed by target.
            tester.InverterDSP = _venus;

            tester.Action_StartCommissioningTest(_notifier);
            WaitWhile(tester.IsCommTestRunning);

            Assert.Null(_notifier.Error);
            Assert.Equal(CommissionTestResultType.FAIL, tester.LastResultData.Results[CommissionTestTarget.OVP_276].Result);
            Assert.Equal(CommissionTestResultType.PASS, tester.LastResultData.Results[CommissionTestTarget.UVP_184].Result);
        }
    

        [Fact]
        public void ParametersKeptForRestoreAreWrittenBackAfterTheScriptChangesThem()
        {
            uint original = _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).Value;
            DeviceSoftwareUpgradeScript script = new DeviceSoftwareUpgradeScript(DeviceType.VENUS, null, "", Guid.NewGuid().ToString());
            script.GenericCommands.Add(new SUSGenericCommand { OpCode = SUSCommandOpCode.SUS_CMD_SAVE_FOR_RESTORE, CommandParams = { "29" } });
            // SET_PARAMS takes "index|value"; here it writes original + 1, so a restore that did
            // nothing would leave the value changed.
            script.GenericCommands.Add(new SUSGenericCommand { OpCode = SUSCommandOpCode.SUS_CMD_SET_PARAMS, CommandParams = { "29|" + (original + 1) } });
            script.GenericCommands.Add(new SUSGenericCommand { OpCode = SUSCommandOpCode.SUS_CMD_RESTORE_FROM_SAVE, CommandParams = { "29", "29" } });
            SUSFile sus = new SUSFile();
            sus.SoftwareUpgradeScripts.Add(script);
            ScriptUpgrader upgrader = new ScriptUpgrader();

            upgrader.Action_StartUpgrade(_portia, _venus, sus, _dir, _notifier);
            WaitWhile(upgrader.IsUpgradeRunning);

            Assert.Null(_notifier.Error);
            Assert.Equal(original, _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).Value);
            // Here the .usus name uses the DSP address, since the script targets the DSP.
            USUSFile usus = USUSDataHandler.LoadUSUSData(Path.Combine(_dir, script.Guid + "_" + _venus.Address + ".usus"));
            // The kept value is stored as text, so it is compared with original.ToString().
            Assert.Equal(original.ToString(), usus.ParameterDataToRestore.Single(p => p.Index == 29).Value);
        }

        [Fact]
        public void ScriptStepThatCannotBeBuiltIsSkippedAndABoardThatIsNotThereIsReported()
        {
            uint original = _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).Value;
            DeviceSoftwareUpgradeScript script = new DeviceSoftwareUpgradeScript(DeviceType.VENUS, null, "", Guid.NewGuid().ToString());
            // A step with OpCode NONE cannot be built; the next step must still run, which the
            // check on original + 1 proves.
            script.GenericCommands.Add(new SUSGenericCommand { OpCode = SUSCommandOpCode.NONE });
            script.GenericCommands.Add(new SUSGenericCommand { OpCode = SUSCommandOpCode.SUS_CMD_SET_PARAMS, CommandParams = { "29|" + (original + 1) } });
            SUSFile sus = new SUSFile();
            sus.SoftwareUpgradeScripts.Add(script);
            ScriptUpgrader upgrader = new ScriptUpgrader();

            upgrader.Action_StartUpgrade(_portia, _venus, sus, _dir, _notifier);
            WaitWhile(upgrader.IsUpgradeRunning);

            Assert.Null(_notifier.Error);
            Assert.Equal(original + 1, _server.Master.Dsp.Param(SEVenus.VENUS_PARAM_INV_GRID_VOUT_MAX).Value);

            // A script of no known board, on a comm board without a DSP.
            script.DeviceType = DeviceType.COUNT;
            upgrader.Action_StartUpgrade(_portia, null, sus, _dir, _notifier);
            WaitWhile(upgrader.IsUpgradeRunning);

            Assert.IsType<SEExceptionUpgradeNoDeviceToUpgrade>(_notifier.Error);
        }
    }
}
