/*
 * Drives a three-phase inverter through a Jupiter DSP that is created on start when the comm board
 * is connected, and disposed after the base shutdown. It also caches the last Jupiter
 * system-status record, which is cleared both after data collection starts and before it closes.
 * This keeps a record from an earlier session from showing. Regional data reads the country index
 * from the Jupiter before the base regional update runs.
 */
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.Status;
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Devices
{
    public class Inverter3Phase : Inverter
    {
        private SEJupiter _jupiter;

        /// <summary>
        /// Only the SystemStatusJupiter setter fills this; it stays null until a record is assigned
        /// after StartData.
        /// </summary>
        private SETelemetrySystemStatusJupiter _lastSysStatJupiter = null;

        public SEJupiter Jupiter
        {
            get
            {
                return _jupiter;
            }
        }

        public SETelemetrySystemStatusJupiter SystemStatusJupiter
        {
            get
            {
                return _lastSysStatJupiter;
            }
            set
            {
                _lastSysStatJupiter = value;
            }
        }

        public Inverter3Phase(SEPortia portia)
            : base(portia, POLESTAR_MODE.LARGE_3_PHASE)
        {
        }

        public override void StartDevice()
        {
            if (CommBoard!= null && CommBoard.CommManager.IsConnected)
            {
                _jupiter = new SEJupiter(CommBoard.Address, true, CommBoard.CommManager, this, new SWVersion(), null, true); //need version of lithium if we have multiple versions of Jupiter
                _plcCommandableDevice = _jupiter;
            }

            base.StartDevice();
        }

        public override void ShutdownDevice()
        {
            base.ShutdownDevice();
            if (_jupiter != null)
            {
                _jupiter.Dispose();
                _jupiter = null;
            }
        }

        protected override void StartData()
        {
            base.StartData();
            _lastSysStatJupiter = null;
        }

        protected override void CloseData()
        {
            _lastSysStatJupiter = null;
            base.CloseData();
        }

        public override void DataUpdate_Regional()
        {
            try
            {
                // Parameter 12 is taken as the country index. A device that rejects the command
                // leaves CountryIndex unchanged, and the base regional update still runs.
                SEParam param = _jupiter.Command_Params_Get((ushort)12);
                uint val = param.ValueUInt32;
                DataRegionalInverter.CountryIndex = val;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }

            base.DataUpdate_Regional();
        }

        public override SWVersion GetDSPVersion()
        {
            // These go through the Jupiter property, so both need a start with a connected board,
            // or they throw on null.
            return Jupiter.DeviceSWVersion;
        }
        public override SWVersion GetDSPPwrVersion()
        {
            return Jupiter.DeviceSWVersionPower;
        }

        public override SEDSPWithPower GetDSPWithPower()
        {
            return _jupiter;
        }

        public override uint GetNumberOfSecondsForFastPLCTelem()
        {
            // Reports 80 seconds of fast PLC telemetry, where the single-phase device reports
            // zero.
            return 80;
        }
    }
}
