/*
 * Drives a Vega device through the shared communication layer and fixes its device type and
 * limits. It reads the software version from four device parameters. It also fetches a system
 * status telemetry reply, which GetDspOperatingData turns into on/off, producing and power
 * figures. Command_Vega_GetSysStatus checks DeviceSWVersion against MINIMUM_SW_FOR_VEGA_COMMANDS
 * before sending, so DeviceSWVersion must be set first. The board replacement overrides give the
 * base class its version thresholds and the parameter indices to check and store. Grid parameter
 * tables are not provided and come back as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalroMex.SDP;
using GalroMex.SDP.Packets.Base;
using BellaZa.Common;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.Data;
using SelvaVio.Records.Status;
using SelvaVio.Records.Extra;

namespace SelvaVio.Devices
{
    public class SEVega : SEDSPWithPower
    {
        #region #################################################### CONSTANTS ####################################################
        /// <summary>
        /// Minimum version a Vega can be. This will signify stuff was not initialized correctly.
        /// </summary>
        public readonly static SWVersion MINIMUM_VEGA_VERSION = new SWVersion(0, 0, 0);
        #endregion #################################################### CONSTANTS ####################################################

        #region #################################################### READ-ONLY ####################################################
        /// <summary>
        /// Minimum version you can save from a board that can be used when replacing a board.
        /// </summary>
        private readonly static SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE = new SWVersion(0x0, 0, 0);

        /// <summary>
        /// Minimum version you can save from a board that can be used when replacing a board.
        /// </summary>
        private readonly static SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE_FOR_COMM_BOARD = new SWVersion(0x0, 0, 0);

        /// <summary>
        /// Minimum version you can load onto a board when replacing a board.
        /// </summary>
        private readonly static SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD = new SWVersion(0x0, 0, 0);

        /// <summary>
        ///  Minimum version required to use the commands implemented for a Vega device.
        /// </summary>
        private readonly static SWVersion MINIMUM_SW_FOR_VEGA_COMMANDS = new SWVersion(0x0, 0, 0);
        #endregion #################################################### READ-ONLY ####################################################

        #region #################################################### DSP PARAMETER INDEXES ####################################################

        /// <summary>
        /// Parameter indices read by this class. VEGA_PARAM_ID is the one checked for board
        /// replacement compatibility. The three version indices and the checksum index are read by
        /// Command_Device_Version.
        /// </summary>
        public const ushort VEGA_PARAM_ID = 0;
        public const ushort VEGA_PARAM_VER_MAJOR = 1;
        public const ushort VEGA_PARAM_VER_MINOR = 2;
        public const ushort VEGA_PARAM_VER_BUILD = 3;
        public const ushort VEGA_PARAM_VER_CHECKSUM = 4;

        /// <summary>
        /// Parameter index that GetDeviceParamToStorePortiaIDForBoardReplacement hands to the board
        /// replacement logic as the place to store the ID.
        /// </summary>
        public const ushort VEGA_PARAM_BOARD_REPLACEMENT_PORTIA_ID_STORE = 45;
        #endregion #################################################### DSP PARAMETER INDEXES ####################################################

        #region #################################################  INSTANCE PROPERTIES ####################################################
        public override DeviceType DeviceType { get { return DeviceType.VEGA; } }
        public override uint DeviceMaxDataLength { get { return 480; } }
        public override uint DeviceResetDelay { get { return 200; } }
        #endregion ##################################################################################################################

        #region ##################################################  CONSTRUCTION ##########################################################
        public SEVega(UInt32 address, Boolean applyOffset, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
            : base(address, applyOffset, commManager, deviceOwner, version, autoFill)
        {

        }
        #endregion ##################################################  CONSTRUCTION ##########################################################

        #region #######################################################  REGULAR  METHODS ##############################################

        public override bool GetIsOkByMinimumDeviceSWVersion()
        {
            // A device whose version was never read (null) is reported as not OK, and no
            // comparison is made.
            return DeviceSWVersion != null && DeviceSWVersion >= MINIMUM_VEGA_VERSION;
        }

        public override string GetSWVersionString(SWVersion version)
        {
            // Formats only major, minor and build, so version 2.5.17 prints as "2.5.17" whatever
            // its checksum is. A null version gives an empty string.
            if (version == null)
            {
                return "";
            }
            return String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }
        #endregion #######################################################  REGULAR  METHODS ##############################################

        #region ######################################################  MANDATORY ABSTRACT METHODS ############################################

        /// <summary>
        /// Returns information characterising the operation of the device.
        /// </summary>
        /// <returns></returns>
        public override DspOperatingData GetDspOperatingData()
        {
            DspOperatingData dspOperatingData = new DspOperatingData();
            // Any failure is swallowed, and the caller gets the DspOperatingData as freshly
            // constructed. This covers the not-supported exception from the version check and a
            // null status when no reply arrives, since status.OnOffSwitch then throws.
            try
            {
                var status = Command_Vega_GetSysStatus();
                // Only a switch value of exactly 1 counts as on; 0 or any other value reads as
                // off. Producing is true only when InvState equals INVMNGR_OPERATION_STATE.
                dspOperatingData.TurnedOn = status.OnOffSwitch == 1;
                dspOperatingData.Producing = status.InvState == VegaProcessState.INVMNGR_OPERATION_STATE;
                dspOperatingData.Power1Ph = status.Power;
            }
            catch (Exception)
            {
            }
            return dspOperatingData;
        }
        #endregion ######################################################  MANDATORY ABSTRACT METHODS ############################################

        #region #############################################   UPGRADABLE    ############################################

        /// <summary>
        /// Vega supplies no grid parameter indices or info table; both overrides return null.
        /// </summary>
        protected override UInt16[] GetGridParameterIndicesToGetFromDevice(int accessLevelIndex)
        {
            return null;
        }

        protected override Dictionary<ushort, ParamInfo> BuildGridParameterInfoTable()
        {
            return null;
        }
        #endregion #############################################   UPGRADABLE    ############################################

        #region ###########################################   OVERRIDABLE  METHODS    #########################################

        /// <summary>
        /// Vega requires a stop before parameters are set, unlike SEVoyager, which returns false
        /// here.
        /// </summary>
        public override bool ShouldSetParamRequireStop()
        {
            return true;
        }

        protected override UInt16 GetProtocolCommandForPLC()
        {
            return 0x0218;
        }

        public override SWVersion Command_Device_Version()
        {
            SWVersion swVersion = new SWVersion();

            // Each version part is read as its own device parameter. A missing parameter or an
            // empty string gives 0 for major, minor and build and a null CheckSum. For example,
            // params "2", "5" and "17" with no checksum parameter give 2.5.17 with CheckSum null.
            SEParam swVersionParamMajor = Command_Params_Get(VEGA_PARAM_VER_MAJOR);
            SEParam swVersionParamMinor = Command_Params_Get(VEGA_PARAM_VER_MINOR);
            SEParam swVersionParamBuild = Command_Params_Get(VEGA_PARAM_VER_BUILD);
            SEParam swVersionParamChecksum = Command_Params_Get(VEGA_PARAM_VER_CHECKSUM);
            String strVersionMajor = swVersionParamMajor != null ? swVersionParamMajor.GetParamAsString() : null;
            String strVersionMinor = swVersionParamMinor != null ? swVersionParamMinor.GetParamAsString() : null;
            String strVersionBuild = swVersionParamBuild != null ? swVersionParamBuild.GetParamAsString() : null;
            String strVersionChecksum = swVersionParamChecksum != null ? swVersionParamChecksum.GetParamAsString() : null;
            // UInt32.Parse throws FormatException for a non-numeric string and OverflowException
            // above 4294967295. Neither is caught here, so both reach the caller.
            swVersion.Major = (UInt32)(!String.IsNullOrEmpty(strVersionMajor) ? UInt32.Parse(strVersionMajor) : 0);
            swVersion.Minor = (UInt32)(!String.IsNullOrEmpty(strVersionMinor) ? UInt32.Parse(strVersionMinor) : 0);
            swVersion.Build = (UInt32)(!String.IsNullOrEmpty(strVersionBuild) ? UInt32.Parse(strVersionBuild) : 0);
            swVersion.CheckSum = !String.IsNullOrEmpty(strVersionChecksum) ? (UInt32?)UInt32.Parse(strVersionChecksum) : null;
            return swVersion;
        }

        public override SWVersion GetDeviceReplacerMinimumVersionForSave()
        {
            return MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE;
        }

        public override SWVersion GetDeviceReplacerMinimumVersionForSaveForCommBoard()
        {
            return MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE_FOR_COMM_BOARD;
        }

        public override SWVersion GetDeviceReplacerMinimumVersionForLoad()
        {
            return MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD;
        }

        public override UInt16 GetDeviceParamToCheckForBoardReplacementCompatability()
        {
            return VEGA_PARAM_ID;
        }

        public override UInt16 GetDeviceParamToStorePortiaIDForBoardReplacement()
        {
            return VEGA_PARAM_BOARD_REPLACEMENT_PORTIA_ID_STORE;
        }
        #endregion ###########################################   OVERRIDABLE  METHODS    #########################################

        public SETelemetrySystemStatusVega Command_Vega_GetSysStatus()
        {
            // The version guard runs before any packet is built, so an unsupported device never
            // gets the request; the method throws instead of returning null.
            if (DeviceSWVersion < MINIMUM_SW_FOR_VEGA_COMMANDS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_VEGA_COMMANDS, DeviceType);
            }

            SETelemetrySystemStatusVega vegaStatus = null;
            // Sends command 0x0A01 with no payload and waits for a reply with code 0x0A81, passing
            // 8000 and the device's default retry count to Transcieve.
            Packet packetToSend = BuildCommand(0x0A01, null);
            Packet pktReceived = Transcieve(packetToSend, 0x0A81, 8000, DeviceDefaultRetries);

            // Without a reply the method returns null, which callers must handle;
            // GetDspOperatingData relies on its catch for that case.
            if (pktReceived != null)
            {
                vegaStatus = new SETelemetrySystemStatusVega();
                // Fields are read one after another in the reply's fixed order. The telemetry
                // header comes first (code, data size, id), then input voltage, power,
                // temperature, timer, process state, on/off switch, last error and current.
                // Reordering these reads or changing a Retrieve type shifts every later field.
                vegaStatus.Header.Code = (ETelemCodes)pktReceived.RetrieveUInt16();
                vegaStatus.Header.DataSize = pktReceived.RetrieveUInt16();
                vegaStatus.Header.Id = pktReceived.RetrieveUInt32();

                vegaStatus.Vin = pktReceived.RetrieveSingle();
                vegaStatus.Power = pktReceived.RetrieveSingle();
                vegaStatus.Temp = pktReceived.RetrieveSingle();
                vegaStatus.Timer = pktReceived.RetrieveUInt32();
                vegaStatus.InvState = (VegaProcessState)pktReceived.RetrieveInt16();
                vegaStatus.OnOffSwitch = pktReceived.RetrieveUInt16();
                vegaStatus.LastErr = (VegaEventCodes)pktReceived.RetrieveInt32();
                vegaStatus.Current = pktReceived.RetrieveSingle();
            }

            return vegaStatus;
        }
    }
}
