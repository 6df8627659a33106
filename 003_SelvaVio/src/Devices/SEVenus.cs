/*
 * Adapts the generic inverter DSP device to one device type by answering the base class's hooks
 * with fixed parameter indices, command codes, minimum software versions and grid-limit tables.
 * Grid parameters are held as two parallel static arrays, indices and display names, that must
 * stay in the same order, because the index filter and the info-table builder both walk them by
 * position. Version reads go through Command_Params_Get, and a known firmware checksum is
 * translated to a build number before the build parameter is tried. Status telemetry comes from
 * one command whose reply is decoded field by field, and the nominal voltage, frequency and
 * operating-data hooks all reuse it. Commissioning trip tests map each test target to a level
 * parameter and a hold-off parameter, then send the test and turn the returned trip time into
 * PASS, FAIL or ERROR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaVio.Records.Status;
using SelvaVio.Exceptions;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using BellaZa.Common;
using SelvaVio.Records.Extra;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Records.Parameter;
namespace SelvaVio.Devices
{
	/// <summary>
	/// Everything here is either a constant answer to a base-class query or a command sent through
	/// BuildCommand and Transcieve. Most commands are guarded by a minimum-version check that
	/// throws before anything is sent.
	/// </summary>
	public class SEVenus : SEInverterDSP
	{
        /// <summary>
        /// Parallel to VERSION_CHECKSUMS_BUILDS: the checksum at position i stands for the build at
        /// position i, and two checksums share build 1. Command_Device_Version matches these with
        /// an ordinal, case-sensitive List.Contains, so entries must be uppercase 8-digit hex to
        /// match the "X8" formatting used there. Both arrays must keep the same length and order.
        /// </summary>
        public static readonly string[] VERSION_CHECKSUMS = { "4F906672", "7EBF6FC3", "4045616F", "3F03CEE4", "3EFF3934", "3E87E1DC", "3E7E9E2F", "3E939B54", "3F0F92D5" };
        public static readonly uint[] VERSION_CHECKSUMS_BUILDS = { 1, 1, 6, 8, 9, 22, 24, 26, 27 };

        /// <summary>
        /// Compared against DeviceSWVersion and DeviceSWVersionPower in
        /// GetIsOkByMinimumDeviceSWVersion. With 0.0.0, a version that is present can only fail if
        /// it compares below zero.
        /// </summary>
        public static readonly SWVersion MINIMUM_VENUS_VERSION = new SWVersion(0, 0, 0);
        public static readonly SWVersion MINIMUM_VENUS_POWER_VERSION = new SWVersion(0, 0, 0);

		/// <summary>
		/// Parameter indices on the device, read through Command_Params_Get. The main build (8) and
		/// the power build (12) are not adjacent to their major and minor indices.
		/// </summary>
		public const ushort VENUS_PARAM_ID = 0; // inverter dsp ID
        public const ushort VENUS_PARAM_VER_MAJOR		= 1;	// inverter dsp executable FW version major
        public const ushort VENUS_PARAM_VER_MINOR		    =	2;	// inverter dsp executable FW version minor
        public const ushort VENUS_PARAM_VER_BUILD		    =	8;	// inverter dsp executable FW version build - primary
        public const ushort VENUS_PARAM_VER_CHECKSUM		        =	3	;	// inverter dsp executable FW version checksum
        public const ushort VENUS_PARAM_VER_PWR_MAJOR           =   4;
        public const ushort VENUS_PARAM_VER_PWR_MINOR           =   5;
        public const ushort VENUS_PARAM_VER_PWR_BUILD           =   12;

        // inverter truncated SPEED configuration (SECC-923) SEK039-0015.2.2/3 Software Requirements Specification V3.0.pdf
        //upon turning on it must check country code and all other parameters válid for certain country are set. otherwisean alarm is given "incomplete installation".
        //Command 032768 contains parameter 7 = country code. configuration commands must be received before grid is connected and fail if not.
		public const ushort VENUS_PARAM_INV_COUNTRY_CODE = 7;


        /// <summary>
        /// Not in VENUS_GRID_PARAMS, so it is neither offered as a grid parameter nor described in
        /// the grid info table.
        /// </summary>
        public const ushort VENUS_PARAM_INV_PRODUCT_MODEL = 9;	// inverter product model index

		// inverter grid software limits (SECC-207) SEK039-0015.2.2/3 Software Requirements Specification V3.0.pdf
										
		//used in previous versions by "VENUS_PARAM_GRID_TRIP_VOUT_MAX_HI" = parameter 11. now that is reclassified as calibration parameter and has similar function as VENUS_PARAM_INV_GRID_VOUT_MAX
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MAX		=	29	;	// inverter grid AC voltage maximum tripping level [V]
		/// <summary>
		/// Index 43 is not defined here, and index 47 below is also left out of VENUS_GRID_PARAMS.
		/// </summary>
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MIN		=	30	;	// inverter grid AC voltage minimum tripping level [V]
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MAX2		=	31	;	// inverter grid AC voltage maximum2 tripping level [V]
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MIN2		=	32	;	// inverter grid AC voltage minimum2 tripping level [V]
		public const ushort VENUS_PARAM_INV_GRID_V_L1L2_MAX	=	33	;	// inverter grid AC voltage L1L2 maximum tripping level [V]
		public const ushort VENUS_PARAM_INV_GRID_V_L1L2_MIN	=	34	;	// inverter grid AC voltage L1L2 minimum tripping level [V]

        //used in previous versions by "VENUS_PARAM_GRID_TRIP_VOUT_MAX_HOLD_OFF_TIME" = parameter 12. now that is reclassified as calibration parameter and has similar function as VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME		=	35	;	// inverter grid AC voltage maximum tripping hold off time [ms]
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME		=	36	;	// inverter grid AC voltage minimum tripping hold off time [ms]
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_TIME2		=	37	;	// inverter grid AC voltage maximum2 tripping hold time [ms]
		public const ushort VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_TIME2		=	38	;	// inverter grid AC voltage minimum2 tripping hold time [ms]
		public const ushort VENUS_PARAM_INV_GRID_V_L1L2_HOLD_TIME	=	39	;	// inverter grid AC voltage L1L2 tripping hold time [ms]
        
        //used in previous versions by "VENUS_PARAM_GRID_TRIP_F_MAX_HI" = parameter 13. now that is reclassified as calibration parameter and has similar function as VENUS_PARAM_F_GRID_MAX
        public const ushort VENUS_PARAM_F_GRID_MAX		=	40	;	// inverter grid AC frequency maximum tripping level [Hz]
        public const ushort VENUS_PARAM_F_GRID_MIN = 41; // inverter grid AC frequency minimum tripping level [Hz]
        
        //used in previous versions by "VENUS_PARAM_GRID_TRIP_F_MAX_HOLD_OFF_TIME" = parameter 14. now that is reclassified as calibration parameter and has similar function as VENUS_PARAM_F_MAX_HOLD_OFF_TIME
		public const ushort VENUS_PARAM_F_MAX_HOLD_OFF_TIME		=	42	;	// inverter grid AC frequency trip hold off time [ms]

		// inverter grid current and leakage limits (SECC-207) SEK039-0015.2.2/3 Software Requirements Specification V3.0.pdf
		public const ushort VENUS_PARAM_INV_GRID_I_ACDC_MAX		=	44 ;	// inverter grid AC current difference maximum tripping level [mA]
		public const ushort VENUS_PARAM_INV_GRID_I_ACDC_HOLD_TIME		=	45	;	// inverter grid AC current difference maximum tripping hold off time [ms]
		public const ushort VENUS_PARAM_INVGRID_GRM		=	46	;	// inverter grid leakage maximum tripping level grid leakage resistance scalar (r_g = grid_rg/GRM_scalar)
		public const ushort VENUS_PARAM_INV_GRID_I_CTRL_MAX		=	47	;

		//inverter grid stability params SECC-207 SEK039-0015.2.2/3 Software Requirements Specification V3.0.pdf page 113
		public const ushort VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP		=	63	;	// inverter grid frequency perturbance value used by AP anti-islanding protection [mHz]
		public const ushort VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP_TIME		=	137	; // inverter grid frequency perturbance value used by AP anti-islanding protection [ms] - how often grid is perturbed
        
        /// <summary>
        /// SB 3.2.1.1
        /// </summary>
		public const ushort VENUS_PARAM_BOARD_REPLACEMENT_PORTIA_ID_STORE = 157;
		public const ushort VENUS_PARAM_BOARD_REPLACEMENT_ABLE = 158;

        /// <summary>
        /// Used as the trip-time parameter for both frequency-minimum commissioning targets.
        /// </summary>
        public const ushort VENUS_PARAM_F_MIN_HOLD_OFF_TIME = 260; // 31.3 frequency min offset 260 - hold off time Up7 7.3.1
        public const ushort VENUS_PARAM_F_GRID_MAX2 = 261; //contract data shows:	${GRID_F_MAX:M} should be 1.51Hz more.	${GRID_F_MAX:T} should be less than 2s    #     Gr.1 Gr.2
        public const ushort VENUS_PARAM_F_GRID_MIN2 = 262;  //contract data shows:	f_min_delta should be 1.51Hz lower.	${GRID_F_MIN:T} should be less than 2s. # Gr.1 Gr.2
        public const ushort VENUS_PARAM_FG_MIN2_HOLD_TIME = 264;  // contract data: 600s for Gr.1 and Gr.2

		/// <summary>
		/// Identifies the main DSP; DeviceTypePower below identifies the power side, whose version
		/// is checked separately.
		/// </summary>
		public override DeviceType DeviceType
		{
			get
			{
				return DeviceType.VENUS;
			}
		}

		public override DeviceType DeviceTypePower
		{
			get
			{
				return DeviceType.VENUS_POWER;
			}
		}

		/// <summary>
		/// Fixed per-device limits handed to the base class; they do not depend on the firmware
		/// version.
		/// </summary>
		public override uint DeviceMaxDataLength { get { return (uint)200; } }
		public override uint DeviceResetDelay { get { return (uint)200; } }

		public override int BankPower
		{
			get
			{
				return 32768;
			}
		}

		/// <summary>
		/// Both the main and the power version must be present and not below their minimums. A null
		/// on either side makes the result false, even when the other side passes.
		/// </summary>
		public override bool GetIsOkByMinimumDeviceSWVersion()
		{
			bool isOk = true;
			if (DeviceSWVersion == null || DeviceSWVersion < MINIMUM_VENUS_VERSION)
			{
				isOk = false;
			}
            if (DeviceSWVersionPower == null || DeviceSWVersionPower < MINIMUM_VENUS_POWER_VERSION)
            {
                isOk = false;
            }
			return isOk;
		}

		public SEVenus(uint address, bool applyOffset, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, SWVersion versionPwr, bool autoFill)
			: base(address, applyOffset, commManager, deviceOwner, version, versionPwr, autoFill)
		{
		}

		/// <summary>
		/// Formats Major.Minor.Build with no checksum, so version 1.210.177 gives "1.210.177" and a
		/// null version gives an empty string instead of throwing.
		/// </summary>
		public override string GetSWVersionString(SWVersion version)
		{
			string versID = "";
			if (version != null)
			{
				versID = String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
			}
			return versID;
		}

		/// <summary>
		/// Same formatting as GetSWVersionString, applied to the power-side version.
		/// </summary>
		public override string GetSWVersionPowerString(SWVersion version)
		{
			string versID = "";
			if (version != null)
			{
				versID = String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
			}
			return versID;
		}

        #region Grid Params

        /// <summary>
        /// Listed in ascending index order (29 up to 264). GetGridParameterIndicesToGetFromDevice
        /// stops at the first index not below the device's parameter count, which drops every later
        /// entry, so this order is what makes that break act as a filter. It must also line up
        /// position by position with VENUS_GRID_PARAMS_NAMES and with the Add sequence in
        /// BuildGridParameterInfoTable.
        /// </summary>
        private static readonly ushort[] VENUS_GRID_PARAMS = {
                                                           VENUS_PARAM_INV_GRID_VOUT_MAX,
                                                           VENUS_PARAM_INV_GRID_VOUT_MIN,
                                                           VENUS_PARAM_INV_GRID_VOUT_MAX2,
                                                           VENUS_PARAM_INV_GRID_VOUT_MIN2,
                                                           VENUS_PARAM_INV_GRID_V_L1L2_MAX,
                                                           VENUS_PARAM_INV_GRID_V_L1L2_MIN,
                                                           VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME,
                                                           VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME,
                                                           VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_TIME2,
                                                           VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_TIME2,
                                                           VENUS_PARAM_INV_GRID_V_L1L2_HOLD_TIME,
                                                           VENUS_PARAM_F_GRID_MAX,
                                                           VENUS_PARAM_F_GRID_MIN,
                                                           VENUS_PARAM_F_MAX_HOLD_OFF_TIME,
                                                           VENUS_PARAM_INV_GRID_I_ACDC_MAX,
                                                           VENUS_PARAM_INV_GRID_I_ACDC_HOLD_TIME,
                                                           VENUS_PARAM_INVGRID_GRM,
                                                           VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP,
                                                           VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP_TIME,
                                                           VENUS_PARAM_F_MIN_HOLD_OFF_TIME,
                                                           VENUS_PARAM_F_GRID_MAX2,
                                                           VENUS_PARAM_F_GRID_MIN2,
                                                           VENUS_PARAM_FG_MIN2_HOLD_TIME
                                                       };

        /// <summary>
        /// Display names read by position through the running indx in BuildGridParameterInfoTable.
        /// Reordering this array without reordering the Add calls attaches the wrong name to a
        /// parameter.
        /// </summary>
        private static readonly string[] VENUS_GRID_PARAMS_NAMES = {
                                                           "VENUS_PARAM_INV_GRID_VOUT_MAX",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MIN",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MAX2",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MIN2",
                                                           "VENUS_PARAM_INV_GRID_V_L1L2_MAX",
                                                           "VENUS_PARAM_INV_GRID_V_L1L2_MIN",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_TIME2",
                                                           "VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_TIME2",
                                                           "VENUS_PARAM_INV_GRID_V_L1L2_HOLD_TIME",
                                                           "VENUS_PARAM_F_GRID_MAX",
                                                           "VENUS_PARAM_F_GRID_MIN",
                                                           "VENUS_PARAM_F_MAX_HOLD_OFF_TIME",
                                                           "VENUS_PARAM_INV_GRID_I_ACDC_MAX",
                                                           "VENUS_PARAM_INV_GRID_I_ACDC_HOLD_TIME",
                                                           "VENUS_PARAM_INVGRID_GRM",
                                                           "VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP",
                                                           "VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP_TIME",
                                                           "VENUS_PARAM_F_MIN_HOLD_OFF_TIME",
                                                           "VENUS_PARAM_F_GRID_MAX2",
                                                           "VENUS_PARAM_F_GRID_MIN2",
                                                           "VENUS_PARAM_FG_MIN2_HOLD_TIME"
                                                       };

        /// <summary>
        /// Returns the grid parameters that exist on this device and are visible at the given
        /// access level. Without an info table, every listed index below the device's parameter
        /// count is kept. With one, an index is also kept when it has no entry or its MinLevelView
        /// is at most accessLevelIndex. Example: a device reporting 200 parameters stops at index
        /// 260 and yields at most the first 19 entries. The result can be empty but is never null.
        /// </summary>
        protected override ushort[] GetGridParameterIndicesToGetFromDevice(int accessLevelIndex)
        {
            ushort[] paramIndices = null;
            // Fetched once before the loop; when it is null, the access-level filter is skipped
            // entirely.
            Dictionary<ushort, Data.ParamInfo> paramInfos = this.GetGridParameterInfoTable();
            // Queried from the device each time this method runs, so the result depends on the
            // connected firmware.
            int parCount = this.Command_Params_Get_Count();
            List<ushort> paramIndicesList = new List<ushort>(0);
            if (paramInfos == null)
            {
                int counter = VENUS_GRID_PARAMS.Length;
                for (int i = 0; i < counter; i++)
                {
                    ushort paramIndex = VENUS_GRID_PARAMS[i];
                    if (paramIndex >= parCount)
                    {
                        break;
                    }
                    paramIndicesList.Add(paramIndex);
                }
            }
            else
            {
                int counter = VENUS_GRID_PARAMS.Length;
                for (int i = 0; i < counter; i++)
                {
                    ushort paramIndex = VENUS_GRID_PARAMS[i];
                    if (paramIndex >= parCount)
                    {
                        break;
                    }
                    // A parameter with no table entry is treated as visible at every level.
                    Data.ParamInfo paramInfo = paramInfos.ContainsKey(paramIndex) ? paramInfos[paramIndex] : null;
                    if (paramInfo == null || paramInfo.MinLevelView <= accessLevelIndex)
                    {
                        paramIndicesList.Add(paramIndex);
                    }
                }
            }
            paramIndices = paramIndicesList.ToArray();
            return paramIndices;
        }

        /// <summary>
        /// Builds one ParamInfo per grid index. The name comes from VENUS_GRID_PARAMS_NAMES at the
        /// running indx, and the notes key is that name plus "Notes". Dictionary.Add throws on a
        /// duplicate index, so adding a parameter means extending VENUS_GRID_PARAMS,
        /// VENUS_GRID_PARAMS_NAMES and this sequence at the same position.
        /// </summary>
        protected override Dictionary<ushort, Data.ParamInfo> BuildGridParameterInfoTable()
        {
            Dictionary<ushort, Data.ParamInfo> paramInfos = new Dictionary<ushort, Data.ParamInfo>(0);
            int indx = 0;

            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MAX, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "2650", "0", "32767", 0, 1, 1, 0, 10, "v", VENUS_GRID_PARAMS_NAMES[indx] + "Notes")); 
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MIN, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "1860", "0", "32767", 0, 1, 1, 0, 10, "v", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MAX2, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "2650", "0", "32767", 0, 1, 1, 0, 10, "v", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MIN2, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "1040", "0", "32767", 0, 1, 1, 0, 10, "v", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_V_L1L2_MAX, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "1320", "0", "32767", 0, 1, 1, 0, 10, "v", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_V_L1L2_MIN, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "1056", "0", "32767", 0, 1, 1, 0, 10, "v", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "100", "0", "32767", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "100", "0", "32767", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_TIME2, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "6000", "0", "32767", 0, 1, 1, 0, 10, "s", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_TIME2, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "6000", "0", "32767", 0, 1, 1, 0, 10, "s", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_V_L1L2_HOLD_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "2000", "0", "32767", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_F_GRID_MAX, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "5020", "0", "32767", 0, 1, 1, 0, 100, "Hz", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_F_GRID_MIN, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "4750", "0", "32767", 0, 1, 1, 0, 100, "Hz", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_F_MAX_HOLD_OFF_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "100", "0", "32767", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_I_ACDC_MAX, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "1000", "0", "32767", 0, 1, 1, 0, 1, "mA", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_I_ACDC_HOLD_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "500", "0", "32767", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INVGRID_GRM, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "0", "0", "32767", 0, 1, 1, 0, 1, "s", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "15", "0", "32767", 0, 1, 1, 0, 0.1f, "mHz", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            // From here on the upper bound text is the full uint range instead of 32767.
            paramInfos.Add(VENUS_PARAM_INV_GRID_ACT_ISLANDING_STEP_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "1000", "0", "4294967295", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_F_MIN_HOLD_OFF_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "0", "0", "4294967295", 0, 1, 1, 0, 1, "ms", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_F_GRID_MAX2, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "10000", "0", "4294967295", 0, 1, 1, 0, 100, "Hz", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_F_GRID_MIN2, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "0", "0", "4294967295", 0, 1, 1, 0, 100, "Hz", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;
            paramInfos.Add(VENUS_PARAM_FG_MIN2_HOLD_TIME, new Data.ParamInfo(VENUS_GRID_PARAMS_NAMES[indx], "600000", "0", "4294967295", 0, 1, 1, 0, 1000, "s", VENUS_GRID_PARAMS_NAMES[indx] + "Notes"));
            indx++;

            return paramInfos;
        }

        #endregion

        #region Stop

        /// <summary>
        /// Unconditionally true, whatever the parameter or firmware version.
        /// </summary>
        public override bool ShouldSetParamRequireStop()
        {
            return true;
        }

        #endregion

        #region General parameters

		/// <summary>
		/// Index 7 is the country parameter the base class reads and writes for country handling.
		/// </summary>
		protected override ushort GetCountryParamIndex()
		{
			return VENUS_PARAM_INV_COUNTRY_CODE;
		}

        protected override ushort GetProtocolCommandForPLC()
        {
            return 536;
        }

        #endregion

        #region Commissioning

        /// <summary>
        /// Checked by Command_InvDsp_Perform_Commission_Grid_Test before it sends anything, and
        /// reported through GetMinimumSWVersionForCommissioningTest.
        /// </summary>
        private static readonly SWVersion MINIMUM_SW_FOR_VENUS_COMMISSIONING_TEST = new SWVersion(1, 210, 177);

        /// <summary>
        /// Takes the live Vout from a fresh status read, not a stored nominal value. A null reply,
        /// meaning no answer within the command's retries, becomes a TimeoutException.
        /// </summary>
        protected override float GetNominalACVoltage()
		{
			float nominalACVoltage = 0;
			Records.Status.SETelemetrySystemStatus telemetry = this.Command_Venus_GetSysStatus();
			if (telemetry == null)
				throw new TimeoutException("No response was recieved");
			nominalACVoltage = telemetry.Vout;
			return nominalACVoltage;
		}

        /// <summary>
        /// Same status read as GetNominalACVoltage, but it returns the telemetry Freq field.
        /// </summary>
        protected override float GetNominalACFreq()
		{
			float nominalACVoltage = 0;
			Records.Status.SETelemetrySystemStatus telemetry = this.Command_Venus_GetSysStatus();
			if (telemetry == null)
				throw new TimeoutException("No response was recieved");
			nominalACVoltage = telemetry.Freq;
			return nominalACVoltage;
		}

		/// <summary>
		/// The _1 targets map to the second-stage parameters (MAX2 or MIN2) and the _2 targets map
		/// to the primary ones. Any other target returns 0, the same number as VENUS_PARAM_ID.
		/// </summary>
		protected override ushort GetParamIndexToGetByTarget(SelvaVio.CommissioningTest.CommTestData.CommissionTestTarget targetParam)
		{
			ushort paramIndex = 0;
			switch (targetParam)
			{
				case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
					paramIndex = VENUS_PARAM_INV_GRID_VOUT_MAX2;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
					paramIndex = VENUS_PARAM_INV_GRID_VOUT_MAX;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
					paramIndex = VENUS_PARAM_INV_GRID_VOUT_MIN2;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
					paramIndex = VENUS_PARAM_INV_GRID_VOUT_MIN;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
					paramIndex = VENUS_PARAM_F_GRID_MAX2;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
					paramIndex = VENUS_PARAM_F_GRID_MAX;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
					paramIndex = VENUS_PARAM_F_GRID_MIN2;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
					paramIndex = VENUS_PARAM_F_GRID_MIN;
					break;
			}
			return paramIndex;
		}

        /// <summary>
        /// Both stages of a target share one hold-off parameter. Frequency minimum uses index 260,
        /// while the other three use the 35/36/42 group. Unlisted targets return 0.
        /// </summary>
        protected override ushort GetParamIndexForTripTimeToGetByTarget(SelvaVio.CommissioningTest.CommTestData.CommissionTestTarget targetParam)
		{
			ushort paramIndex = 0;
			switch (targetParam)
			{
				case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
				case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
					paramIndex = VENUS_PARAM_INV_GRID_VOUT_MAX_HOLD_OFF_TIME;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
				case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
					paramIndex = VENUS_PARAM_INV_GRID_VOUT_MIN_HOLD_OFF_TIME;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
				case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
					paramIndex = VENUS_PARAM_F_MAX_HOLD_OFF_TIME;
					break;
				case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
				case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
					paramIndex = VENUS_PARAM_F_MIN_HOLD_OFF_TIME;
					break;
			}
			return paramIndex;
		}

        public override SWVersion GetMinimumSWVersionForCommissioningTest()
        {
            return MINIMUM_SW_FOR_VENUS_COMMISSIONING_TEST;
        }

		#endregion

        #region Extras

        /// <summary>
        /// Best-effort read: if the status command throws, or returns null so that reading
        /// telemetry fails, the catch returns the data with only its default values set.
        /// </summary>
        public override DspOperatingData GetDspOperatingData()
        {
            DspOperatingData data = new DspOperatingData();
            try
            {
                Records.Status.SETelemetrySystemStatus telemetry = this.Command_Venus_GetSysStatus();
                data.TurnedOn = telemetry.OnOffSwitch == 1;
                // Production means an inverter mode from 4 to 7 inclusive: mode 5 gives true,
                // while modes 3 and 8 give false.
                data.Producing = (int)telemetry.ISEMode >= 4 && (int)telemetry.ISEMode <= 7;
                data.Power1Ph = telemetry.Power;
            }
            catch (Exception ex)
            {
            }
            return data;
        }

        #endregion

        #region Operation commands

        private static readonly SWVersion MINIMUM_SW_FOR_VENUS_COMMANDS = new SWVersion(0, 0, 0);

        /// <summary>
        /// Sends command 517 with no arguments and waits up to 8000 for reply code 643, a longer
        /// wait than the other commands here. The reply fields are read sequentially, so their
        /// order and widths must match the device's layout exactly; swapping any two reads shifts
        /// every later field. Returns null when no reply arrives.
        /// </summary>
        public SETelemetrySystemStatus Command_Venus_GetSysStatus()
		{
            // The version guard throws before the packet is built.
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_VENUS_COMMANDS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_VENUS_COMMANDS, this.DeviceType);
            }

			SETelemetrySystemStatus telemetry = null;
            Packet pack = this.BuildCommand(517, null);
            Packet response = this.Transcieve(pack, 643, 8000, DeviceDefaultRetries);
			if (response != null)
			{
				telemetry = new SETelemetrySystemStatus();
				telemetry.Header.Code = (ETelemCodes)response.RetrieveUInt16();
				telemetry.Header.DataSize = response.RetrieveUInt16();
				telemetry.Header.Id = response.RetrieveUInt32();
				telemetry.Vin = response.RetrieveSingle();
				telemetry.Vout = response.RetrieveSingle();
				telemetry.Power = response.RetrieveSingle();
				telemetry.Freq = response.RetrieveSingle();
				telemetry.Temp = response.RetrieveSingle();
				telemetry.Timer = response.RetrieveUInt32();
				telemetry.InvState = (EInvProcessState)response.RetrieveUInt16();
				telemetry.OnOffSwitch = response.RetrieveUInt16();
				telemetry.LastErr = (EVenusEventCodes)response.RetrieveInt16();
				telemetry.ISEMode = (InverterMode)response.RetrieveInt16();
                telemetry.RelayStat = response.RetrieveInt16();
			}
			return telemetry;
		}

        /// <summary>
        /// Sends the country index as a uint with command 527. The reply is fetched but not
        /// examined, so a missing reply is not reported to the caller.
        /// </summary>
        public override void Command_InvDsp_SetCountry(uint countryIndex)
        {

            if (this.DeviceSWVersion < MINIMUM_SW_FOR_VENUS_COMMANDS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_VENUS_COMMANDS, this.DeviceType);
            }

            List<object> cmdArgs = new List<object>(0);
            cmdArgs.Add(countryIndex);
            Packet pack = this.BuildCommand(527, cmdArgs);
            Packet repl = this.Transcieve(pack, 128, DeviceDefaultTimeout, DeviceDefaultRetries);

        }

        /// <summary>
        /// Arguments are sent in a fixed order: target as ushort, test value as float, timeout as
        /// uint. A reply's trip time equal to COMMISSIONING_TEST_TIMEOUT_VALUE means no trip
        /// occurred and gives FAIL; any other time gives PASS. With no reply the result is ERROR,
        /// and ValueTripped and TripTime are left unset. Every path stamps the local time.
        /// </summary>
        protected override CommissionTestResult Command_InvDsp_Perform_Commission_Grid_Test(CommissionTestTarget targetParam, float value, uint timeout)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_VENUS_COMMISSIONING_TEST)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_VENUS_COMMISSIONING_TEST, this.DeviceType);
            }
            CommissionTestResult res = null;
            List<object> cmdArgs = new List<object>(0);
            cmdArgs.Add((ushort)targetParam);
            cmdArgs.Add(value);
            cmdArgs.Add(timeout);
            Packet pack = this.BuildCommand(2310, cmdArgs);
            Packet tepornse = this.Transcieve(pack, 128, DeviceDefaultTimeout, DeviceDefaultRetries);
            if (tepornse != null)
            {
                res = new CommissionTestResult();
                res.ValueTripped = value;
                res.TripTime = tepornse.RetrieveUInt32();
                res.Result = res.TripTime != COMMISSIONING_TEST_TIMEOUT_VALUE ? CommissionTestResultType.PASS : CommissionTestResultType.FAIL;
            }
            else
            {
                res = new CommissionTestResult();
                res.Result = CommissionTestResultType.ERROR; 
            }
            res.TimeTestPerformed = DateTime.Now;
            return res;
        }

        /// <summary>
        /// Reads the power-side major and minor. The build parameter is queried only when major is
        /// above 1, so a major of 0 or 1 leaves Build at its default. uint.Parse throws on a
        /// non-numeric or empty string, which differs from Command_Device_Version's treatment of
        /// empty text.
        /// </summary>
        public override SWVersion Command_InvDsp_Power_Version()
        {
            SWVersion ver = new SWVersion();
			
			SEParam verMajor = this.Command_Params_Get(VENUS_PARAM_VER_PWR_MAJOR);
			SEParam verMinor = this.Command_Params_Get(VENUS_PARAM_VER_PWR_MINOR);
			string strVerMajor = verMajor?.GetParamAsString();
            string strVerMinor = verMinor?.GetParamAsString();

			if (strVerMajor != null)
			{
				ver.Major = uint.Parse(strVerMajor);
			}

			if (strVerMinor != null)
			{
				ver.Minor = uint.Parse(strVerMinor);
			}

            if (ver.Major > 1) //for new versions
            {
                SEParam verBuild = Command_Params_Get(VENUS_PARAM_VER_PWR_BUILD);
                string strVerBuild = verBuild?.GetParamAsString();
                if (strVerBuild != null)
                {
                    ver.Build = uint.Parse(strVerBuild);
                }
            }

            return ver;
        }

		/// <summary>
		/// Builds the main version from major, minor and checksum. A checksum found in
		/// VERSION_CHECKSUMS supplies the build from the parallel table; otherwise build parameter
		/// 8 is read. Example: a numeric checksum formatted as "3EFF3934" sits at position 4, so
		/// the build is 9 and parameter 8 is never queried. Empty major or minor text gives 0.
		/// </summary>
		public override SWVersion Command_Device_Version()
		{
			SWVersion ver = new SWVersion();
			SEParam verMajor = Command_Params_Get(VENUS_PARAM_VER_MAJOR);
			SEParam verMinor = Command_Params_Get(VENUS_PARAM_VER_MINOR);
			SEParam verCheckSum = Command_Params_Get(VENUS_PARAM_VER_CHECKSUM);
			string strVerMajor = verMajor?.GetParamAsString();
			string strVerMinor = verMinor?.GetParamAsString();
			// The known checksums are hex text, so a number parameter is written in hex too.
			string strVerCheckSum = (verCheckSum == null || (int)ParamType.STRING == verCheckSum.ParameterType) ? verCheckSum?.ValueString : verCheckSum.ValueUInt32.ToString("X8");
			ver.Major = String.IsNullOrEmpty(strVerMajor) ? 0 : UInt32.Parse(strVerMajor);
			ver.Minor = String.IsNullOrEmpty(strVerMinor) ? 0 : UInt32.Parse(strVerMinor);

			// CheckSum stays null when no checksum text was obtained; otherwise the hex text is
			// parsed to a number.
			ver.CheckSum = String.IsNullOrEmpty(strVerCheckSum) ? null : (uint?)UInt32.Parse(strVerCheckSum, System.Globalization.NumberStyles.HexNumber);
			uint buildNo = 0;
			List<string> checkSums = VERSION_CHECKSUMS.ToList();
			List<uint> checkSumsBuilds = VERSION_CHECKSUMS_BUILDS.ToList();

			// A null or lowercase checksum string fails this lookup and falls through to reading
			// the build parameter.
			if (checkSums.Contains(strVerCheckSum)) //translate checksum to build number
			{
				buildNo = checkSumsBuilds[checkSums.IndexOf(strVerCheckSum)];
			}
			else //for the new firmware versions provided the logic works and we can read out build number from PARAM buildNo
			{
				SEParam verBuild = Command_Params_Get(VENUS_PARAM_VER_BUILD);
				string strVerBuild = verBuild?.GetParamAsString();
				if (strVerBuild != null)
				{
					// Throws on non-numeric text; a null parameter leaves the build at 0.
					buildNo = UInt32.Parse(strVerBuild);
				}
			}

			ver.Build = buildNo;

			return ver;
		}


        #endregion

        #region Board replacement

        /// <summary>
        /// Save has no real minimum, saving from a comm board needs 1.210.26, and loading needs
        /// 1.210.191.
        /// </summary>
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE_FOR_COMM_BOARD = new SWVersion(1, 210, 26);
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD = new SWVersion(1, 210, 191);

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
        /// Index 158 is the parameter the base class checks for board-replacement compatibility.
        /// </summary>
        public override ushort GetDeviceParamToCheckForBoardReplacementCompatability()
        {
            return VENUS_PARAM_BOARD_REPLACEMENT_ABLE;
        }

        /// <summary>
        /// Index 157 is the parameter that stores the ID used during board replacement.
        /// </summary>
        public override ushort GetDeviceParamToStorePortiaIDForBoardReplacement()
        {
            return VENUS_PARAM_BOARD_REPLACEMENT_PORTIA_ID_STORE;
        }

        #endregion
    }
}
