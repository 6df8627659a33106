/*
 * Specializes the inverter DSP device for the Jupiter type by overriding device constants, version
 * checks and command builders from SEInverterDSP. Grid-protection settings are described by two
 * parallel static arrays, one of parameter indices and one of their names.
 * BuildGridParameterInfoTable walks both arrays position by position, and
 * GetGridParameterIndicesToGetFromDevice filters the indices by the device's parameter count and
 * by access level. Live readings come from Command_Jupiter_GetSysStatus, which sends one request
 * and unpacks the reply field by field; GetNominalACVoltage, GetNominalACFreq and
 * GetDspOperatingData all build on it. Firmware versions are read one parameter at a time, and
 * several commands first compare DeviceSWVersion against a static minimum and throw
 * SEExceptionCommandNotSupportedException when it is lower.
 */
using System;
using System.Collections.Generic;

using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Data;
using SelvaVio.Exceptions;
using SelvaVio.Records.Extra;
using SelvaVio.Records.Jupiter;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.Status;
using GalroMex.SDP.Packets.Base;
using BellaZa.Common;

namespace SelvaVio.Devices
{
    /// <summary>
    /// The class adds no instance fields. Every value it returns comes from constants, static
    /// tables or calls into inherited helpers such as BuildCommand, Transcieve and
    /// Command_Params_Get.
    /// </summary>
    public class SEJupiter : SEInverterDSP
    {
        #region JUPITER Device Defaults

        /// <summary>
        /// Each property in this region returns a fixed value and never queries the device.
        /// DeviceType and DeviceTypePower are two distinct enum values, paired in the same way as
        /// the DeviceSWVersion and DeviceSWVersionPower checks below.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.JUPITER; }
        }

        public override DeviceType DeviceTypePower
        {
            get { return DeviceType.JUPITER_POWER; }
        }

        /// <summary>
        /// These limits are handed out as plain numbers; nothing in this class reads them itself.
        /// </summary>
        public override uint DeviceMaxDataLength
        {
            get { return 400; }
        }

        public override uint DeviceResetDelay
        {
            get { return 200; }
        }

        public override int BankPower
        {
            get { return 32768; }
        }

        #endregion

        #region JUPITER Parameter Indices

        /// <summary>
        /// These are indices into the device parameter table, passed to Command_Params_Get or
        /// placed in JUPITER_GRID_PARAMS. The numbering has gaps, and indices not listed here are
        /// not referenced by this class.
        /// </summary>
        public const ushort JUPITER_PARAM_ID = 0;
        public const ushort JUPITER_PARAM_VER_MAJOR = 1;
        public const ushort JUPITER_PARAM_VER_MINOR = 2;
        public const ushort JUPITER_PARAM_VER_BUILD = 3;
        public const ushort JUPITER_PARAM_VER_CHECKSUM = 4;
        public const ushort JUPITER_PARAM_VER_PWR_MAJOR = 5;
        public const ushort JUPITER_PARAM_VER_PWR_MINOR = 6;
        public const ushort JUPITER_PARAM_VER_PWR_BUILD = 7;
        public const ushort JUPITER_PARAM_INV_COUNTRY_CODE = 12;
        public const ushort JUPITER_PARAM_INV_PRODUCT_MODEL = 13;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MAX = 37;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MIN = 38;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MAX2 = 39;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MIN2 = 40;
        public const ushort JUPITER_PARAM_INVGRID_VLINE_MAX = 41;
        public const ushort JUPITER_PARAM_INVGRID_VLINE_MIN = 42;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME = 43;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME = 44;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME2 = 45;
        public const ushort JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME2 = 46;
        public const ushort JUPITER_PARAM_INVGRID_VLINE_MAX_HOLD_OFF_TIME = 47;
        public const ushort JUPITER_PARAM_INVGRID_VLINE_MIN_HOLD_OFF_TIME = 48;
        public const ushort JUPITER_PARAM_F_GRID_MAX = 49;
        public const ushort JUPITER_PARAM_F_GRID_MIN = 50;
        public const ushort JUPITER_PARAM_F_MAX_HOLD_OFF_TIME = 51;
        public const ushort JUPITER_PARAM_INV_GRID_I_OUT_DC_MAX = 53;
        public const ushort JUPITER_PARAM_INV_GRID_I_OUT_DC_HOLD_OFF_TIME = 54;
        public const ushort JUPITER_PARAM_INV_GRID_I_AMP_REF_MAX = 55;
        public const ushort JUPITER_PARAM_INVGRID_INVPWR_GRID_MONITOR_TIME = 62;
        public const ushort JUPITER_PARAM_F_MIN_HOLD_OFF_TIME = 137;
        public const ushort JUPITER_PARAM_F_GRID_MAX2 = 138;
        public const ushort JUPITER_PARAM_F_GRID_MIN2 = 139;
        public const ushort JUPITER_PARAM_F_MAX_HOLD_OFF_TIME2 = 152;
        public const ushort JUPITER_PARAM_F_MIN_HOLD_OFF_TIME2 = 153;
        public const ushort JUPITER_PARAM_BOARD_REPLACEMENT_PORTIA_ID_STORE = 205;
        public const ushort JUPITER_PARAM_BOARD_REPLACEMENT_ABLE = 206;
        public const ushort JUPITER_PARAM_INV_GRID_I_OUT_DC_MAX2 = 307;
        public const ushort JUPITER_PARAM_INV_GRID_I_OUT_DC_HOLD_OFF_TIME2 = 308;
        public const ushort JUPITER_PARAM_INV_GRID_ARC_ISLANDING_STEP = 326;
        public const ushort JUPITER_PARAM_INV_GRID_ARC_ISLANDING_STEP_TIME = 328;

        #endregion

        #region JUPITER Parameter Active storage

        /// <summary>
        /// Order matters here in two ways. The values rise strictly, which lets
        /// GetGridParameterIndicesToGetFromDevice stop at the first index beyond the device's
        /// parameter count. Also, position i must match JUPITER_GRID_PARAMS_NAMES[i] and the i-th
        /// Add block in BuildGridParameterInfoTable. A new index must go in at its sorted place,
        /// with its name and its info block inserted at the same position.
        /// </summary>
        public static readonly ushort[] JUPITER_GRID_PARAMS = new ushort[]
		{
			JUPITER_PARAM_INV_GRID_VOUT_MAX, JUPITER_PARAM_INV_GRID_VOUT_MIN,
			JUPITER_PARAM_INV_GRID_VOUT_MAX2, JUPITER_PARAM_INV_GRID_VOUT_MIN2,
			JUPITER_PARAM_INVGRID_VLINE_MAX, JUPITER_PARAM_INVGRID_VLINE_MIN,
			JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME, JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME,
			JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME2, JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME2,
			JUPITER_PARAM_INVGRID_VLINE_MAX_HOLD_OFF_TIME, JUPITER_PARAM_INVGRID_VLINE_MIN_HOLD_OFF_TIME,
			JUPITER_PARAM_F_GRID_MAX, JUPITER_PARAM_F_GRID_MIN, JUPITER_PARAM_F_MAX_HOLD_OFF_TIME,
			JUPITER_PARAM_INV_GRID_I_OUT_DC_MAX, JUPITER_PARAM_INV_GRID_I_OUT_DC_HOLD_OFF_TIME,
			JUPITER_PARAM_INVGRID_INVPWR_GRID_MONITOR_TIME,
			JUPITER_PARAM_F_MIN_HOLD_OFF_TIME, JUPITER_PARAM_F_GRID_MAX2, JUPITER_PARAM_F_GRID_MIN2,
			JUPITER_PARAM_F_MAX_HOLD_OFF_TIME2, JUPITER_PARAM_F_MIN_HOLD_OFF_TIME2,
			JUPITER_PARAM_INV_GRID_I_OUT_DC_MAX2, JUPITER_PARAM_INV_GRID_I_OUT_DC_HOLD_OFF_TIME2,
			JUPITER_PARAM_INV_GRID_ARC_ISLANDING_STEP, JUPITER_PARAM_INV_GRID_ARC_ISLANDING_STEP_TIME
		};

        /// <summary>
        /// Holds the same 27 identifiers as text, in the same order as JUPITER_GRID_PARAMS. Each
        /// string is passed as the first ParamInfo argument and, with "Notes" appended, as the last
        /// one.
        /// </summary>
        public static readonly string[] JUPITER_GRID_PARAMS_NAMES = new string[]
		{
			"JUPITER_PARAM_INV_GRID_VOUT_MAX", "JUPITER_PARAM_INV_GRID_VOUT_MIN", "JUPITER_PARAM_INV_GRID_VOUT_MAX2",
			"JUPITER_PARAM_INV_GRID_VOUT_MIN2", "JUPITER_PARAM_INVGRID_VLINE_MAX", "JUPITER_PARAM_INVGRID_VLINE_MIN",
			"JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME", "JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME",
			"JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME2", "JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME2",
			"JUPITER_PARAM_INVGRID_VLINE_MAX_HOLD_OFF_TIME", "JUPITER_PARAM_INVGRID_VLINE_MIN_HOLD_OFF_TIME",
			"JUPITER_PARAM_F_GRID_MAX", "JUPITER_PARAM_F_GRID_MIN", "JUPITER_PARAM_F_MAX_HOLD_OFF_TIME",
			"JUPITER_PARAM_INV_GRID_I_OUT_DC_MAX", "JUPITER_PARAM_INV_GRID_I_OUT_DC_HOLD_OFF_TIME",
			"JUPITER_PARAM_INVGRID_INVPWR_GRID_MONITOR_TIME", "JUPITER_PARAM_F_MIN_HOLD_OFF_TIME",
			"JUPITER_PARAM_F_GRID_MAX2", "JUPITER_PARAM_F_GRID_MIN2", "JUPITER_PARAM_F_MAX_HOLD_OFF_TIME2",
			"JUPITER_PARAM_F_MIN_HOLD_OFF_TIME2", "JUPITER_PARAM_INV_GRID_I_OUT_DC_MAX2",
			"JUPITER_PARAM_INV_GRID_I_OUT_DC_HOLD_OFF_TIME2", "JUPITER_PARAM_INV_GRID_ARC_ISLANDING_STEP", "JUPITER_PARAM_INV_GRID_ARC_ISLANDING_STEP_TIME"
		};

        #endregion

        #region JUPITER Minimum SW involved for device (component)

        /// <summary>
        /// GetIsOkByMinimumDeviceSWVersion checks these floors: the main version must be at least
        /// 1.0.0 and the power version at least 2.0.0.
        /// </summary>
        public static readonly SWVersion MINIMUM_JUPITER_VERSION = new SWVersion(1, 0, 0);
        public static readonly SWVersion MINIMUM_JUPITER_POWER_VERSION = new SWVersion(2, 0, 0);

        #endregion

        #region Board Replacement related (can differ for each device)

        /// <summary>
        /// The board replacement overrides at the end of the class return these unchanged. Both
        /// save floors are 0.0.0, while load requires 1.13.123.
        /// </summary>
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE_FOR_COMM_BOARD = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD = new SWVersion(1, 13, 123);

        #endregion

        #region JUPITER Minimum SW involved for commands

        /// <summary>
        /// MINIMUM_SW_FOR_JUPITER_COMMANDS gates Command_Jupiter_GetSysStatus and
        /// Command_InvDsp_SetCountry. MINIMUM_SW_FOR_JUPITER_COMMISSIONING_TEST (1.13.97) both
        /// gates the grid test command and is reported by GetMinimumSWVersionForCommissioningTest,
        /// so the advertised floor and the enforced floor cannot drift apart.
        /// </summary>
        private static readonly SWVersion MINIMUM_SW_FOR_JUPITER_COMMANDS = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_JUPITER_COMMISSIONING_TEST = new SWVersion(1, 13, 97);

        #endregion

        /// <summary>
        /// Forwards every argument to SEInverterDSP unchanged; Jupiter adds no construction logic.
        /// </summary>
        public SEJupiter(uint address, bool applyOffset, GalroMex.SDP.CommManager commManager,
            ISECommDeviceOwnerable deviceOwner, SWVersion version, SWVersion versionPwr, bool autoFill)
            : base(address, applyOffset, commManager, deviceOwner, version, versionPwr, autoFill) { }

        /// <summary>
        /// Both components must have a known version and meet their own floor. A null version on
        /// either side returns false before its comparison is made. Example: main 1.13.97 with
        /// power 1.5.0 fails, because 1.5.0 is below 2.0.0.
        /// </summary>
        public override bool GetIsOkByMinimumDeviceSWVersion()
        {
            return
                DeviceSWVersion != null && DeviceSWVersion >= MINIMUM_JUPITER_VERSION &&
                DeviceSWVersionPower != null && DeviceSWVersionPower >= MINIMUM_JUPITER_POWER_VERSION;
        }

        /// <summary>
        /// Renders Major.Minor.Build, so version 1.13.97 prints as "1.13.97". The CheckSum field
        /// filled by Command_Device_Version is left out, and a null version yields an empty string
        /// instead of throwing.
        /// </summary>
        public override string GetSWVersionString(SWVersion version)
        {
            if (version == null)
            {
                return "";
            }
            return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        /// <summary>
        /// Uses the same formatting as GetSWVersionString, applied to the power component's
        /// version.
        /// </summary>
        public override string GetSWVersionPowerString(SWVersion version)
        {
            if (version == null)
            {
                return "";
            }
            return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        /// <summary>
        /// Chooses which grid parameters to read from the device. The count from
        /// Command_Params_Get_Count caps the list. When the info table is present, it also drops
        /// parameters whose MinLevelView is above accessLevelIndex. The result is never null; it is
        /// an empty array when nothing qualifies.
        /// </summary>
        protected override ushort[] GetGridParameterIndicesToGetFromDevice(int accessLevelIndex)
        {
            ushort[] res = null;

            Dictionary<ushort, ParamInfo> paramInfoTable = GetGridParameterInfoTable();
            int deviceParamsCount = Command_Params_Get_Count();

            List<ushort> paramsToGetList = new List<ushort>(0);

            if (paramInfoTable == null) // Build without checking min-access-level - assume access is sufficient
            {
                for (int i = 0, iLen = JUPITER_GRID_PARAMS.Length; i < iLen; i++)
                {
                    ushort paramIndex = JUPITER_GRID_PARAMS[i];
                    // Because JUPITER_GRID_PARAMS ascends, the first index past the count means
                    // all later ones are past it too. Example: if the device reports 300, the loop
                    // accepts the 23 indices up to 153, then breaks at 307, dropping 307, 308, 326
                    // and 328.
                    if (paramIndex >= deviceParamsCount) break;

                    paramsToGetList.Add(paramIndex);
                }
            }
            else // Build according to min-access-level for each param
            {
                for (int i = 0, iLen = JUPITER_GRID_PARAMS.Length; i < iLen; i++)
                {
                    ushort paramIndex = JUPITER_GRID_PARAMS[i];
                    if (paramIndex >= deviceParamsCount) break;

                    // ContainsKey guards the indexer, which would throw KeyNotFoundException for
                    // an index that has no entry.
                    ParamInfo info = paramInfoTable.ContainsKey(paramIndex) ? paramInfoTable[paramIndex] : null;
                    // An index added to JUPITER_GRID_PARAMS without a matching info block is
                    // therefore fetched at any access level. Equal levels pass: MinLevelView 2
                    // with accessLevelIndex 2 is included.
                    if (info == null || (info.MinLevelView <= accessLevelIndex))
                    {// if there is no info, always get
                        paramsToGetList.Add(paramIndex);
                    }
                }
            }

            // ToArray copies the list, so each call hands the caller a fresh array.
            res = paramsToGetList.ToArray();
            return res;
        }

        /// <summary>
        /// Builds one ParamInfo per grid parameter by walking JUPITER_GRID_PARAMS and
        /// JUPITER_GRID_PARAMS_NAMES with a shared counter, so block k describes array position k.
        /// There are 27 blocks for the 27 array entries. Removing an array entry without removing
        /// its block raises IndexOutOfRangeException, and Dictionary.Add throws ArgumentException
        /// if two positions carry the same index.
        /// </summary>
        protected override Dictionary<ushort, ParamInfo> BuildGridParameterInfoTable()
        {
            Dictionary<ushort, ParamInfo> paramInfoTable = new Dictionary<ushort, ParamInfo>(0);

            // This is the shared position into both arrays; each block reads the current position
            // and then advances it by one.
            int jUPITER_GRID_PARAMS_NAMES_index = 0;

            // Positions 0 to 5, the six VOUT and VLINE entries, share identical arguments: "0",
            // the signed range "-2147483640" to "2147483640", and unit "V".
            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "V",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "V",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "V",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "V",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "V",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "V",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            // Positions 6 and 7 switch to the unsigned range "0" to "4294967295", which is
            // UInt32.MaxValue, with unit "msec".
            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            // Positions 8 and 9 differ from their neighbours: the second string is "6000", and the
            // numeric argument before the unit is 1000 with unit "sec". The entries around them
            // use 1 and "msec".
            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "6000",
                    "0", "4294967295", 0, 1, 1, 0, 1000, "sec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "6000",
                    "0", "4294967295", 0, 1, 1, 0, 1000, "sec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "2000",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "2000",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "Hz",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1, "Hz",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "100",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            // Positions 15 and 25 are the only entries with a fractional numeric argument: 0.001f
            // here with "mA", and 0.1f with "mHz" further down.
            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "1",
                    "0", "4294967295", 0, 1, 1, 0, 0.001f, "mA",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "500",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "0", "4294967295", 0, 1, 1, 0, 1000, "sec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "100",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "0", "4294967295", 0, 1, 1, 0, 1, "Hz",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "0",
                    "0", "4294967295", 0, 1, 1, 0, 1, "Hz",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "58000",
                    "0", "4294967295", 0, 1, 1, 0, 1000, "sec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "58000",
                    "0", "4294967295", 0, 1, 1, 0, 1000, "sec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            // Position 23 is the only "mA" entry with the signed range, and it pairs 1000 with
            // "mA", whereas position 15 pairs 0.001f with the same unit.
            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "10",
                    "-2147483640", "2147483640", 0, 1, 1, 0, 1000, "mA",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "600000",
                    "0", "4294967295", 0, 1, 1, 0, 1000, "sec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "15",
                    "0", "4294967295", 0, 1, 1, 0, 0.1f, "mHz",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            paramInfoTable.Add(
                JUPITER_GRID_PARAMS[jUPITER_GRID_PARAMS_NAMES_index],
                new ParamInfo(
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index], "600",
                    "0", "4294967295", 0, 1, 1, 0, 1, "msec",
                    JUPITER_GRID_PARAMS_NAMES[jUPITER_GRID_PARAMS_NAMES_index] + "Notes"));
            jUPITER_GRID_PARAMS_NAMES_index++;

            // A new dictionary is built and returned on every call; nothing in this method caches
            // it.
            return paramInfoTable;
        }

        /// <summary>
        /// Returns true unconditionally, whichever parameter is being set.
        /// </summary>
        public override bool ShouldSetParamRequireStop()
        {
            return true;
        }

        /// <summary>
        /// The country is stored at parameter 12, yet Command_InvDsp_SetCountry below sends a
        /// dedicated command instead of writing this index.
        /// </summary>
        protected override ushort GetCountryParamIndex()
        {
            return JUPITER_PARAM_INV_COUNTRY_CODE;
        }

        /// <summary>
        /// Returns a fixed code, with no version check and no device query.
        /// </summary>
        protected override ushort GetProtocolCommandForPLC()
        {
            return 536;
        }

        /// <summary>
        /// Takes phase 1 of the output voltage from a fresh status read, so each call costs one
        /// request/response exchange; phases 2 and 3 are ignored. A missing reply becomes a
        /// TimeoutException instead of a zero.
        /// </summary>
        protected override float GetNominalACVoltage()
        {
            float nominalACVolt = 0.0f;
            SETelemetrySystemStatusJupiter status = Command_Jupiter_GetSysStatus();

            if (status == null)
                throw new TimeoutException("No response was recieved");
            nominalACVolt = status.Vout.Phase_1;

            return nominalACVolt;
        }

        /// <summary>
        /// Follows the same pattern as GetNominalACVoltage but reads phase 1 of the Freq triple.
        /// Any SEExceptionCommandNotSupportedException from the status call propagates unchanged.
        /// </summary>
        protected override float GetNominalACFreq()
        {
            float nominalACFreq = 0.0f;
            SETelemetrySystemStatusJupiter status = Command_Jupiter_GetSysStatus();

            if (status == null)
                throw new TimeoutException("No response was recieved");
            nominalACFreq = status.Freq.Phase_1;

            return nominalACFreq;
        }

        /// <summary>
        /// Maps a commissioning grid-trip target to the threshold parameter it exercises. Targets
        /// ending in _1 map to the parameters suffixed 2, and targets ending in _2 map to the
        /// unsuffixed ones; for example, GRID_TRIP_TEST_V_MAX_1 gives 39. Any target not listed
        /// leaves param at 0.
        /// </summary>
        protected override ushort GetParamIndexToGetByTarget(CommissionTestTarget targetParam)
        {
            ushort param = 0;
            switch (targetParam)
            {
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MAX2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MAX;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MIN2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MIN;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
                    param = JUPITER_PARAM_F_GRID_MAX2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
                    param = JUPITER_PARAM_F_GRID_MAX;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
                    param = JUPITER_PARAM_F_GRID_MIN2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
                    param = JUPITER_PARAM_F_GRID_MIN;
                    break;
            }
            return param;
        }

        /// <summary>
        /// This is the trip-time counterpart of GetParamIndexToGetByTarget, using the same _1-to-2
        /// pairing to return the hold-off time parameter. GRID_TRIP_TEST_F_MIN_1 gives 153 and
        /// GRID_TRIP_TEST_F_MIN_2 gives 137. Unlisted targets return 0.
        /// </summary>
        protected override ushort GetParamIndexForTripTimeToGetByTarget(CommissionTestTarget targetParam)
        {
            ushort param = 0;
            switch (targetParam)
            {
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
                    param = JUPITER_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
                    param = JUPITER_PARAM_F_MAX_HOLD_OFF_TIME2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
                    param = JUPITER_PARAM_F_MAX_HOLD_OFF_TIME;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
                    param = JUPITER_PARAM_F_MIN_HOLD_OFF_TIME2;
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
                    param = JUPITER_PARAM_F_MIN_HOLD_OFF_TIME;
                    break;
            }
            return param;
        }

        /// <summary>
        /// Reports the same 1.13.97 floor that Command_InvDsp_Perform_Commission_Grid_Test
        /// enforces.
        /// </summary>
        public override SWVersion GetMinimumSWVersionForCommissioningTest()
        {
            return MINIMUM_SW_FOR_JUPITER_COMMISSIONING_TEST;
        }

        /// <summary>
        /// Summarizes one status read as on/off, producing, and per-phase power. Failures never
        /// escape. A null status throws at the first member access, and that exception, like a
        /// version or transport exception, is caught, so the DspOperatingData comes back exactly as
        /// constructed.
        /// </summary>
        public override DspOperatingData GetDspOperatingData()
        {
            DspOperatingData res = new DspOperatingData();
            try
            {
                SETelemetrySystemStatusJupiter status = Command_Jupiter_GetSysStatus();

                // Only the exact value 1 counts as on; any other switch value reads as off.
                res.TurnedOn = status.OnOffSwitch == 1;
                // Only INVPWR_OPERATION counts as producing; every other JupiterMode2 value reads
                // as not producing.
                res.Producing = status.ISEMode == JupiterMode2.INVPWR_OPERATION;

                res.Power1Ph = status.Power.Phase_1;
                res.Power2Ph = status.Power.Phase_2;
                res.Power3Ph = status.Power.Phase_3;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// Sends command 2054 with no payload, passing 2182 as the expected response code. It
        /// passes 8000u as the timeout argument, where the other commands here pass
        /// DeviceDefaultTimeout. Returns null when Transcieve returns null; otherwise it returns a
        /// fully populated SETelemetrySystemStatusJupiter.
        /// </summary>
        public SETelemetrySystemStatusJupiter Command_Jupiter_GetSysStatus()
        {
            // A version below the floor throws before any packet is built or sent.
            if (DeviceSWVersion < MINIMUM_SW_FOR_JUPITER_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_JUPITER_COMMANDS, DeviceType);

            SETelemetrySystemStatusJupiter stat = null;

            Packet sendPacket = BuildCommand(2054, null);
            Packet resPacket = Transcieve(sendPacket, 2182, 8000u, DeviceDefaultRetries);

            // A null reply skips parsing entirely and the method returns null. GetNominalACVoltage
            // and GetNominalACFreq turn that null into a TimeoutException, and GetDspOperatingData
            // swallows it.
            if (resPacket != null)
            {
                stat = new SETelemetrySystemStatusJupiter();

                // The reads take fields one after another, so this order must match the reply
                // layout exactly; moving or dropping one read shifts every field after it. The
                // layout parsed here is an 8-byte header, eleven 4-byte floats, a 4-byte timer and
                // five 16-bit values, 66 bytes in all.
                stat.Header.Code = (ETelemCodes)resPacket.RetrieveUInt16();
                stat.Header.DataSize = resPacket.RetrieveUInt16();
                stat.Header.Id = resPacket.RetrieveUInt32();

                stat.Vin = resPacket.RetrieveSingle();

                // Each triple gets a new SEPhaseData before its phases are set, and the triples
                // are filled in the order Vout, Power, Freq.
                stat.Vout = new SEPhaseData();
                stat.Vout.Phase_1 = resPacket.RetrieveSingle();
                stat.Vout.Phase_2 = resPacket.RetrieveSingle();
                stat.Vout.Phase_3 = resPacket.RetrieveSingle();

                stat.Power = new SEPhaseData();
                stat.Power.Phase_1 = resPacket.RetrieveSingle();
                stat.Power.Phase_2 = resPacket.RetrieveSingle();
                stat.Power.Phase_3 = resPacket.RetrieveSingle();

                stat.Freq = new SEPhaseData();
                stat.Freq.Phase_1 = resPacket.RetrieveSingle();
                stat.Freq.Phase_2 = resPacket.RetrieveSingle();
                stat.Freq.Phase_3 = resPacket.RetrieveSingle();

                stat.Temp = resPacket.RetrieveSingle();
                stat.Timer = resPacket.RetrieveUInt32();
                // InvState, LastErr and ISEMode are read as signed 16-bit values and cast to their
                // enums, while OnOffSwitch is read unsigned. A value with no named enum member is
                // kept as its raw number.
                stat.InvState = (EInvProcessState)resPacket.RetrieveInt16();
                stat.OnOffSwitch = resPacket.RetrieveUInt16();
                stat.LastErr = (EVenusEventCodes)resPacket.RetrieveInt16();
                stat.ISEMode = (JupiterMode2)resPacket.RetrieveInt16();
                stat.RelayStat = resPacket.RetrieveInt16();
            }

            return stat;
        }

        /// <summary>
        /// Sends the country as a single uint payload with command 2057, passing 128 as the
        /// expected response code. The reply packet is discarded, so nothing about the outcome is
        /// returned to the caller.
        /// </summary>
        public override void Command_InvDsp_SetCountry(uint countryIndex)
        {
            if (DeviceSWVersion < MINIMUM_SW_FOR_JUPITER_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_JUPITER_COMMANDS, DeviceType);

            List<object> data = new List<object>(0);

            data.Add(countryIndex);

            Packet sendPacket = BuildCommand(2057, data);
            Transcieve(sendPacket, 128, DeviceDefaultTimeout, DeviceDefaultRetries);
        }

        /// <summary>
        /// Runs one grid trip test on the device. The payload is the target as ushort, the test
        /// value as float and the timeout as uint, in that order, sent with command 2310. A reply
        /// yields PASS or FAIL based on the returned trip time, and no reply yields ERROR; a
        /// version below 1.13.97 throws first.
        /// </summary>
        protected override CommissionTestResult Command_InvDsp_Perform_Commission_Grid_Test(CommissionTestTarget targetParam, float value, uint timeout)
        {
            if (DeviceSWVersion < MINIMUM_SW_FOR_JUPITER_COMMISSIONING_TEST)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_JUPITER_COMMISSIONING_TEST, DeviceType);

            CommissionTestResult commTest = null;

            List<object> data = new List<object>(0);

            data.Add((ushort)targetParam);
            data.Add(value);
            data.Add(timeout);

            // Transcieve waits using DeviceDefaultTimeout, which is separate from the timeout
            // value carried in the payload.
            Packet sendPacket = BuildCommand(2310, data);
            Packet resPacket = Transcieve(sendPacket, 128, DeviceDefaultTimeout, DeviceDefaultRetries);
            if (resPacket != null)
            {
                commTest = new CommissionTestResult();
                commTest.ValueTripped = value;
                // The reply is read as one uint32. ValueTripped above is the requested value
                // copied back, not a reading from the device.
                commTest.TripTime = resPacket.RetrieveUInt32();

                // A trip time equal to COMMISSIONING_TEST_TIMEOUT_VALUE gives FAIL; any other
                // value, including 0, gives PASS.
                commTest.Result = (commTest.TripTime != COMMISSIONING_TEST_TIMEOUT_VALUE) ? CommissionTestResultType.PASS : CommissionTestResultType.FAIL;
            }
            else
            {
                // With no reply, ValueTripped and TripTime keep the defaults of a fresh
                // CommissionTestResult; only Result and TimeTestPerformed are set.
                commTest = new CommissionTestResult();
                commTest.Result = CommissionTestResultType.ERROR;
            }
            // On both paths, the result is stamped with local DateTime.Now after the exchange has
            // finished.
            commTest.TimeTestPerformed = DateTime.Now;
            return commTest;
        }

        /// <summary>
        /// Builds the power component version from parameters 5, 6 and 7, using one
        /// Command_Params_Get exchange each. A null parameter leaves that field at whatever a new
        /// SWVersion starts with, so a partly answered read returns a partly filled version instead
        /// of null.
        /// </summary>
        public override SWVersion Command_InvDsp_Power_Version()
        {
            SWVersion powerVersion = new SWVersion();

            // get all version params
            SEParam major = Command_Params_Get(JUPITER_PARAM_VER_PWR_MAJOR);
            SEParam minor = Command_Params_Get(JUPITER_PARAM_VER_PWR_MINOR);
            SEParam build = Command_Params_Get(JUPITER_PARAM_VER_PWR_BUILD);

            // call GetParamAsString - for SEParamAsEnum should return the enum, otherwise the value
            string majorStr = (major == null) ? null : major.GetParamAsString();
            string minorStr = (minor == null) ? null : minor.GetParamAsString();
            string buildStr = (build == null) ? null : build.GetParamAsString();

            // uint.Parse throws FormatException or OverflowException when the string is not a
            // plain unsigned number, and that exception propagates out of this method.
            if (majorStr != null)
                powerVersion.Major = uint.Parse(majorStr);
            if (minorStr != null)
                powerVersion.Minor = uint.Parse(minorStr);
            if (buildStr != null)
                powerVersion.Build = uint.Parse(buildStr);

            return powerVersion;
        }

        /// <summary>
        /// Uses the same scheme as Command_InvDsp_Power_Version for the main version, reading
        /// parameters 1, 2 and 3 plus parameter 4 for CheckSum, four exchanges in all.
        /// GetSWVersionString later prints only the first three fields.
        /// </summary>
        public override SWVersion Command_Device_Version()
        {
            SWVersion version = new SWVersion();

            // get all version params
            SEParam major = Command_Params_Get(JUPITER_PARAM_VER_MAJOR);
            SEParam minor = Command_Params_Get(JUPITER_PARAM_VER_MINOR);
            SEParam build = Command_Params_Get(JUPITER_PARAM_VER_BUILD);
            SEParam checksum = Command_Params_Get(JUPITER_PARAM_VER_CHECKSUM);

            // call GetParamAsString - for SEParamAsEnum should return the enum, otherwise the value
            string majorStr = (major == null) ? null : major.GetParamAsString();
            string minorStr = (minor == null) ? null : minor.GetParamAsString();
            string buildStr = (build == null) ? null : build.GetParamAsString();
            string checksumStr = (checksum == null) ? null : checksum.GetParamAsString();

            if (majorStr != null)
                version.Major = uint.Parse(majorStr);
            if (minorStr != null)
                version.Minor = uint.Parse(minorStr);
            if (buildStr != null)
                version.Build = uint.Parse(buildStr);
            // The same parse rule applies to the checksum: a non-numeric string throws, and a null
            // parameter leaves CheckSum unset.
            if (checksumStr != null)
                version.CheckSum = uint.Parse(checksumStr);

            return version;
        }

        #region Board replacement specific methods

        /// <summary>
        /// Each board replacement override returns its static field unchanged; none of them queries
        /// the device.
        /// </summary>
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
        /// Board replacement uses parameter 206 for the compatibility check and parameter 205 to
        /// hold the stored ID, both defined in the index table above.
        /// </summary>
        public override ushort GetDeviceParamToCheckForBoardReplacementCompatability()
        {
            return JUPITER_PARAM_BOARD_REPLACEMENT_ABLE;
        }

        public override ushort GetDeviceParamToStorePortiaIDForBoardReplacement()
        {
            return JUPITER_PARAM_BOARD_REPLACEMENT_PORTIA_ID_STORE;
        }

        #endregion
    }
}
