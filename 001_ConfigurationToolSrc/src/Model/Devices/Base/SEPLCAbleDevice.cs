/*
 * Extends a product with a power board reached over power-line communication. It reads the power
 * board's software version and replacement flag into the DSP status record, and polls its
 * operating data on a background thread every two seconds. Pushed panel telemetry addressed to
 * this device's comm board becomes optimizer readings that raise OnTelemetryReceived. StartData
 * must run before spec updates or telemetry arrive, because it creates the status and optimizer
 * records those paths write into; CloseData clears them. Subclasses supply the power board through
 * GetDSPWithPower, and the comm board's parameters list the paired optimizers.
 */
using ConfigurationTool.Src.Model.Data;
using SelvaVio.Data;
using SelvaVio.Devices;
using SelvaVio.Records.Extra;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.Status;
using SelvaVio.Records.Telemetry;
using GalroMex.PLC;
using GalroMex.SDP;
using GalroMex.SDP.Packets.Base;
using BellaZa.Common;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ConfigurationTool.Src.Model.Devices.Base {
    public abstract class SEPLCAbleDevice : SEProduct, ISECommNotifiable {
        /// <summary>
        /// Pause in milliseconds between polls in DspOperatingDataThreadFunc, so operating data is
        /// refreshed about every two seconds.
        /// </summary>
        private const int THREAD_DSP_OPERATING_DATA_UPDATE_DURATION = 2000;
        /// <summary>
        /// Pushed panel telemetry carries the target comm board address plus this offset in DstId,
        /// and HandleTelemetryFromPanel subtracts it before comparing.
        /// </summary>
        private const uint BROADCAST_MODULES_OFFSET = 0x800000;

        /// <summary>
        /// The polling loop runs while this is true; StopOperatingDataUpdate ends polling by
        /// aborting the thread rather than through this flag.
        /// </summary>
        private bool _shouldDspOperatingDataUpdateThreadBeActive = true;

        public delegate void OnTelemetryReceivedEventHandler(uint optId);
        private OnTelemetryReceivedEventHandler onTelemetryReceived;
        public event OnTelemetryReceivedEventHandler OnTelemetryReceived {
            // Adds the handler without a lock: it combines against a snapshot and publishes with
            // CompareExchange, retrying with the newer value whenever another thread changed the
            // field in between, so concurrent subscriptions are not lost.
            add {
                OnTelemetryReceivedEventHandler preHandler = onTelemetryReceived;
                OnTelemetryReceivedEventHandler newHandler = (OnTelemetryReceivedEventHandler)Delegate.Combine(preHandler, value);
                OnTelemetryReceivedEventHandler temp = System.Threading.Interlocked.CompareExchange<OnTelemetryReceivedEventHandler>(ref this.onTelemetryReceived, newHandler, preHandler);
                while (temp != preHandler) {
                    preHandler = temp;
                    newHandler = (OnTelemetryReceivedEventHandler)Delegate.Combine(preHandler, value);
                    temp = System.Threading.Interlocked.CompareExchange<OnTelemetryReceivedEventHandler>(ref this.onTelemetryReceived, newHandler, preHandler);
                }
            }

            // Same compare-and-swap loop as add, retried until no other thread has changed the
            // handler list between the read and the write.
            remove {
                OnTelemetryReceivedEventHandler preHandler = onTelemetryReceived;
                OnTelemetryReceivedEventHandler newHandler = (OnTelemetryReceivedEventHandler)Delegate.Remove(preHandler, value);
                OnTelemetryReceivedEventHandler temp = System.Threading.Interlocked.CompareExchange<OnTelemetryReceivedEventHandler>(ref this.onTelemetryReceived, newHandler, preHandler);
                while (temp != preHandler) {
                    preHandler = temp;
                    newHandler = (OnTelemetryReceivedEventHandler)Delegate.Remove(preHandler, value);
                    temp = System.Threading.Interlocked.CompareExchange<OnTelemetryReceivedEventHandler>(ref this.onTelemetryReceived, newHandler, preHandler);
                }
            }
        }

        protected ISEPLCCommandable _plcCommandableDevice;
        public ISEPLCCommandable PLCCommandableDevice {
            get { return _plcCommandableDevice; }
        }

        private SystemStatusDSP _dataSystemStatusDSP = null;
        public SystemStatusDSP DataSystemStatusDSP {
            get { return _dataSystemStatusDSP; }
            set { _dataSystemStatusDSP = value; }
        }

        private SETelemetrySystemStatus _lastSysStat = null;
        public SETelemetrySystemStatus LastSystemTelemetry {
            get { return this._lastSysStat; }
            set { this._lastSysStat = value; }
        }

        private OptimizerData _optData = null;
        public OptimizerData DataOptimizer {
            get { return _optData; }
            set { _optData = value; }
        }

        private DspOperatingData _dspData = null;
        public DspOperatingData DataDSP {
            get { return _dspData; }
            set { _dspData = value; }
        }

        private Thread _thDspOperatingDataUpdate;

        public SEPLCAbleDevice(SEPortia portia, POLESTAR_MODE mode) : base(portia, mode) {
        }

        /// <summary>
        /// Refreshes the power board version after the base versions; a failing version command is
        /// swallowed, leaving the previous DeviceSWVersion in place.
        /// </summary>
        public override void UpdateVersions() {
            base.UpdateVersions();
            SEDSPWithPower dsp = GetDSPWithPower();
            if (dsp != null) {
                try {
                    dsp.DeviceSWVersion = dsp.Command_Device_Version();
                } catch (Exception) { }
            }
        }

        /// <summary>
        /// Passes only if the base check passes and the power board meets its minimum; a power
        /// board type with no minimum entry counts as passing. With no power board only the base
        /// check applies.
        /// </summary>
        public override bool IsOkByVersions(ConfigurationTool.Src.Data.Versions.MinimumDeviceVersions minDeviceVersionsInfo) {
            SEDSPWithPower dspP = GetDSPWithPower();
            ConfigurationTool.Src.Data.Versions.MinimumDeviceVersion dspMinDevice = (dspP != null) ? minDeviceVersionsInfo.GetMinimumDeviceVersion(dspP.DeviceType) : null;
            return base.IsOkByVersions(minDeviceVersionsInfo) && (dspMinDevice == null || dspP.DeviceSWVersion >= dspMinDevice.MinVersion);
        }

        /// <summary>
        /// When a power board exists, its type takes priority over the type the base class derives
        /// from the mode.
        /// </summary>
        public override DeviceType GetDigitalBoardDeviceType(POLESTAR_MODE mode) {
            DeviceType deviceType = base.GetDigitalBoardDeviceType(mode);
            SEDSPWithPower dsp = GetDSPWithPower();
            if (dsp != null)
                deviceType = dsp.DeviceType;
            return deviceType;
        }

        /// <summary>
        /// DataSystemStatusDSP is written here, so StartData must already have run. The version is
        /// requested from the board only when none is cached or overrideSettings is set.
        /// </summary>
        public override void DataUpdate_Spec(bool overrideSettings) {
            base.DataUpdate_Spec(overrideSettings);
            if (CommBoard == null)
                return;
            SEDSPWithPower dsp = GetDSPWithPower();
            if (dsp == null)
                return;

            try {
                if (dsp.DeviceSWVersion == null || overrideSettings)
                    dsp.DeviceSWVersion = dsp.Command_Device_Version();
                SWVersion dspVersion = dsp.DeviceSWVersion;

                DataSystemStatusDSP.DigitalBoardVersion = dspVersion;
            } catch (SelvaVio.Exceptions.SEExceptionCommandNotSupportedException) { }

            // Reads the parameter the power board names for replacement checks: a value of 1 marks
            // the board replaceable, any other value does not, and any failure leaves the previous
            // flag.
            try {
                ushort dspRepVerParam = dsp.GetDeviceParamToCheckForBoardReplacementCompatability();
                SEParam replacable = dsp.Command_Params_Get(dspRepVerParam);
                DataSystemStatusDSP.DigitalBoardReplacable = (replacable.ValueUInt32 == 1);
            } catch (Exception) { }
        }

        /// <summary>
        /// Called by the polling thread; a board that does not support the command keeps the
        /// previous _dspData.
        /// </summary>
        public void DateUpdate_DspOperatingData() {
            try {
                _dspData = GetDSPWithPower().GetDspOperatingData();
            } catch (SelvaVio.Exceptions.SEExceptionCommandNotSupportedException) { }
        }

        /// <summary>
        /// The power board's address is the comm board ID plus the board's own offset. For example,
        /// ID 100 with offset 2 gives 102 for both Address and BaseAddress.
        /// </summary>
        public override void UpdateProductIDs(uint commBoardID) {
            base.UpdateProductIDs(commBoardID);
            SEDSP dsp = GetDSPWithPower();
            dsp.Address = commBoardID + dsp.GetDSPOffset();
            dsp.BaseAddress = commBoardID + dsp.GetDSPOffset();
        }

        public abstract SWVersion GetDSPVersion();

        public abstract SEDSPWithPower GetDSPWithPower();

        public abstract uint GetNumberOfSecondsForFastPLCTelem();

        /// <summary>
        /// Default slow telemetry period of 300 seconds, which subclasses may override.
        /// </summary>
        public virtual uint GetNumberOfSecondsForSlowPLCTelem() {
            return 300;
        }

        /// <summary>
        /// Polling stops before the base shutdown, so the thread no longer queries the device while
        /// it is shut down.
        /// </summary>
        public override void ShutdownDevice() {
            StopOperatingDataUpdate();
            base.ShutdownDevice();
        }

        /// <summary>
        /// Creates a fresh operating data record and then starts the polling thread as a background
        /// thread, so the thread does not keep the process alive.
        /// </summary>
        public void StartOperatingDataUpdate() {
            _dspData = new DspOperatingData();
            _thDspOperatingDataUpdate = new Thread(new ThreadStart(DspOperatingDataThreadFunc));
            _thDspOperatingDataUpdate.IsBackground = true;
            _thDspOperatingDataUpdate.Priority = System.Threading.ThreadPriority.Normal;
            _thDspOperatingDataUpdate.Start();
        }

        /// <summary>
        /// Aborts the polling thread and drops its data. Does nothing if no thread was started.
        /// </summary>
        public void StopOperatingDataUpdate() {
            if (_thDspOperatingDataUpdate != null) {
                try { _thDspOperatingDataUpdate.Abort(); } catch (Exception) { }
                _thDspOperatingDataUpdate = null;
                _dspData = null;
            }
        }

        /// <summary>
        /// Errors from each poll and from the sleep are swallowed, so one failed read does not end
        /// polling.
        /// </summary>
        private void DspOperatingDataThreadFunc() {
            while (_shouldDspOperatingDataUpdateThreadBeActive) {
                try {
                    DateUpdate_DspOperatingData();
                } catch (Exception) { }
                try {
                    Thread.Sleep(THREAD_DSP_OPERATING_DATA_UPDATE_DURATION);
                } catch (Exception) { }
            }
        }

        /// <summary>
        /// Walks the packet's records in order: GetNewRecord picks the record type at addr,
        /// ParseRecord returns the offset of the next record, and an unrecognised record stops the
        /// walk. Only panel records are acted on. The result is that of the last panel record, or
        /// false when there is none.
        /// </summary>
        protected override bool HandlePushTelemetry(Packet packet) {
            bool isHandled = false;
            byte[] data = packet.Data;
            int dataLen = packet.Length;
            long addr = 0;
            while (dataLen > 0 && addr < dataLen) {
                SETelemetry parsedTelemetry = SETelemetry.GetNewRecord(ref data, addr);
                if (parsedTelemetry == null)
                    break;

                addr = parsedTelemetry.ParseRecord(ref data, addr);

                SelvaVio.Records.Telemetry.RecordType type = parsedTelemetry.Type;
                switch (type) {
                    case SelvaVio.Records.Telemetry.RecordType.PANEL:
                        isHandled = HandleTelemetryFromPanel((SETelemetryPanel)parsedTelemetry);
                        break;
                }
            }
            return isHandled;
        }

        /// <summary>
        /// Only records whose receiver equals their destination are considered. For example, with
        /// CommBoard.Address 0x1234, a DstId of 0x801234 minus the offset gives 0x1234 and matches.
        /// Power is stored as Vin times Iin, so 40 and 8 give 320, stamped with local time.
        /// _optData must exist, so StartData must have run.
        /// </summary>
        private bool HandleTelemetryFromPanel(SETelemetryPanel panelRecord) {
            bool isHandled = false;

            if (panelRecord.ReceiverId != panelRecord.DstId)
                return isHandled;

            uint panelDstAddress = panelRecord.DstId - BROADCAST_MODULES_OFFSET;
            if (panelDstAddress == this.CommBoard.Address) {
                isHandled = true;

                uint optId = panelRecord.Id;
                this._optData.AddTelemetry(optId, panelRecord.Vin * panelRecord.Iin, panelRecord.Vin, panelRecord.Vout, panelRecord.Iin, DateTime.Now);
                // Handlers run on whichever thread delivered the packet.
                if (onTelemetryReceived != null)
                    onTelemetryReceived(optId);
            }
            return isHandled;
        }

        /// <summary>
        /// Registers each paired optimizer ID in DataOptimizer through the ID-only AddTelemetry
        /// overload. Nothing is added when the count is zero or unsupported.
        /// </summary>
        public void UpdateKnownOptimizers() {
            uint numPairedParams = GetNumPairedOptimizers();
            for (int i = 0; i < numPairedParams; ++i) {
                uint optId = GetPairedOptimizerId(i);
                this.DataOptimizer.AddTelemetry(optId);
            }
        }

        /// <summary>
        /// Reads the paired optimizer count from comm board parameter 0x172 and returns 0 when the
        /// command is not supported.
        /// </summary>
        public uint GetNumPairedOptimizers() {
            uint numPairedOptimizers = 0;
            SEParam pairingNumQuery = null;

            try {
                pairingNumQuery = this.CommBoard.Command_Params_Get(0x172);
                numPairedOptimizers = pairingNumQuery.ValueUInt32;
            } catch (SelvaVio.Exceptions.SEExceptionCommandNotSupportedException) { }

            return numPairedOptimizers;
        }

        /// <summary>
        /// IDs sit in consecutive parameters starting at 0x173, so index 2 reads 0x175. Returns 0
        /// when the command is not supported.
        /// </summary>
        public uint GetPairedOptimizerId(int index) {
            uint paredOptimizerId = 0;
            try {
                ushort optIdParam = (ushort)(0x173 + index);
                SEParam pairingListQuery = this.CommBoard.Command_Params_Get(optIdParam);
                paredOptimizerId = pairingListQuery.ValueUInt32;
            } catch (SelvaVio.Exceptions.SEExceptionCommandNotSupportedException) { }

            return paredOptimizerId;
        }

        /// <summary>
        /// Hands the parameter range from..to and the notifier to the power board, which reads the
        /// parameters from the device.
        /// </summary>
        public virtual void UpdateDSPBoardParameters(ISEParamUpdateNotifiable paramUpdateNotifier, int from, int to, bool withNames) {
            SEDSPWithPower dsp = GetDSPWithPower();
            dsp.UpdateBoardParametersFromDevice(paramUpdateNotifier, from, to, withNames);
        }

        /// <summary>
        /// Returns the power board's parameter table, keyed by ushort parameter ID.
        /// </summary>
        public virtual Dictionary<ushort, ParamData> GetDSPBoardParameters() {
            SEDSPWithPower dsp = GetDSPWithPower();
            return dsp.GetBoardParameterTableCopy();
        }

        /// <summary>
        /// Creates the status and optimizer records that spec updates and panel telemetry write
        /// into, and resets the last system telemetry.
        /// </summary>
        protected override void StartData() {
            base.StartData();

            this._lastSysStat = null;
            this._dataSystemStatusDSP = new SystemStatusDSP(this);
            this._optData = new OptimizerData(this);
        }

        /// <summary>
        /// Clears this class's data before the base class closes its own.
        /// </summary>
        protected override void CloseData() {
            this._lastSysStat = null;
            this._dataSystemStatusDSP = null;
            this._optData = null;
            this._dspData = null;

            base.CloseData();
        }

        /// <summary>
        /// The decision for the comm board is left to the base class. Any other board is
        /// replaceable only after DataUpdate_Spec has read a flag equal to 1.
        /// </summary>
        public override bool IsBoardReplacable(DeviceType deviceType) {
            if (DeviceType.COMM_BOARD_2_MODBUS == deviceType) {
                return base.IsBoardReplacable(deviceType);
            }

            if (DataSystemStatusDSP == null)
                return false;
            return DataSystemStatusDSP.DigitalBoardReplacable;
        }

        /// <summary>
        /// Lists the comm board first, then the power board's type when a power board exists.
        /// </summary>
        public override DeviceType[] GetSupportedDevicesForBoardReplacement() {
            List<DeviceType> devices = new List<DeviceType>(0);
            devices.Add(DeviceType.COMM_BOARD_2_MODBUS);
            SEDSPWithPower dsp = GetDSPWithPower();
            if (dsp != null) {
                devices.Add(dsp.DeviceType);
            }
            return devices.ToArray();
        }

        /// <summary>
        /// Any type other than the comm board resolves to the power board, including types that
        /// GetSupportedDevicesForBoardReplacement does not list.
        /// </summary>
        public override ObneViaDevice GetCommDeviceToReplace(DeviceType type) {
            ObneViaDevice retVal = null;
            switch (type) {
                case DeviceType.COMM_BOARD_2_MODBUS:
                    retVal = base.GetCommDeviceToReplace(type);
                    break;

                default:
                    retVal = GetDSPWithPower();
                    break;
            }
            return retVal;
        }
    }
}
