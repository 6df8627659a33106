/*
 * Describes a Voyager device for the shared device layer, fixing its device type and limits. It
 * also supplies the version thresholds the base class uses for board replacement. Unlike SEVega it
 * never queries the device: Command_Device_Version returns a fixed all-zero version, and
 * GetDspOperatingData returns a freshly constructed DspOperatingData. Grid parameter tables and
 * the board replacement parameter indices are not provided and come back as null and 0.
 */
using System;
using System.Collections.Generic;
using BellaZa.Common;
using GalroMex.SDP;
using SelvaVio.Data;
using SelvaVio.Records.Extra;

namespace SelvaVio.Devices
{
    public class SEVoyager : SEDSPWithPower
    {
        #region #################################################### CONSTANTS ####################################################
        /// <summary>
        /// Lower bound for GetIsOkByMinimumDeviceSWVersion; a null DeviceSWVersion fails that check
        /// before any comparison.
        /// </summary>
        public readonly static SWVersion MINIMUM_VOYAGER_VERSION = new SWVersion(0, 0, 0);
        #endregion #################################################### CONSTANTS ####################################################

        #region #################################################### CONSTANTS ####################################################
        /// <summary>
        /// Board replacement thresholds returned by the three GetDeviceReplacerMinimumVersion
        /// overrides; all three are 1.0.0 here.
        /// </summary>
        private readonly static SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE = new SWVersion(0x1, 0, 0);
        private readonly static SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE_FOR_COMM_BOARD = new SWVersion(0x1, 0, 0x0);
        private readonly static SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD = new SWVersion(0x1, 0, 0);
        #endregion #################################################### CONSTANTS ####################################################

        public const uint PROT_VOYAGER_OFFSET = 0x800000;

        #region #################################################  INSTANCE PROPERTIES ####################################################
        /// <summary>
        /// The data length and reset delay values are the same as SEVega's.
        /// </summary>
        public override SelvaVio.Devices.DeviceType DeviceType { get { return DeviceType.VOYAGER; } }
        public override UInt32 DeviceMaxDataLength { get { return 480; } }
        public override UInt32 DeviceResetDelay { get { return 200; } }
        #endregion ##################################################################################################################

        #region ##################################################  CONSTRUCTION ##########################################################
        public SEVoyager(UInt32 address, Boolean applyOffset, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
            : base(address, applyOffset, commManager, deviceOwner, version, autoFill)
        {

        }
        #endregion ##################################################  CONSTRUCTION ##########################################################

        #region #######################################################  REGULAR  METHODS ##############################################

        public override bool GetIsOkByMinimumDeviceSWVersion()
        {
            return DeviceSWVersion != null && DeviceSWVersion >= MINIMUM_VOYAGER_VERSION;
        }

        public override string GetSWVersionString(SWVersion version)
        {
            if (version == null)
            {
                return "";
            }
            // Uses the same three-part format as SEVega, for example "1.0.0" for the board
            // replacement thresholds. The checksum is not shown, and a null version gives an empty
            // string.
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
            // No status is requested from a Voyager, so every field keeps the value that
            // DspOperatingData's constructor gives it.
            DspOperatingData dspOperatingData = new DspOperatingData();
            return dspOperatingData;
        }
        #endregion ######################################################  MANDATORY ABSTRACT METHODS ############################################

        #region #############################################   UPGRADABLE    ############################################

        /// <summary>
        /// No grid parameter indices or info table exist for Voyager; both overrides return null.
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
        /// Parameters can be set without stopping the device first, unlike SEVega.
        /// </summary>
        public override bool ShouldSetParamRequireStop()
        {
            return false;
        }

        /// <summary>
        /// Returns the same PLC protocol command value as SEVega.
        /// </summary>
        protected override UInt16 GetProtocolCommandForPLC()
        {
            return 0x0218;
        }

        public override SWVersion Command_Device_Version()
        {
            // A version taken from this call is 0.0.0 with no device traffic, which is below the
            // 1.0.0 board replacement thresholds above.
            SWVersion swVersion = new SWVersion(0, 0, 0, 0, 0);  // Voyager does not return a version and or checksum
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

        /// <summary>
        /// Index 0 is returned for both the compatibility check parameter and the ID store
        /// parameter; no Voyager-specific parameter index is defined.
        /// </summary>
        public override UInt16 GetDeviceParamToCheckForBoardReplacementCompatability()
        {
            return 0;
        }

        public override UInt16 GetDeviceParamToStorePortiaIDForBoardReplacement()
        {
            return 0;
        }
        #endregion ###########################################   OVERRIDABLE  METHODS    #########################################
    }
}
