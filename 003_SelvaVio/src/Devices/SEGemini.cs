/*
 * The DSP of a combiner card (Gemini) in a cabinet. A cabinet holds several combiner cards, each with
 * one or more DSPs; a DSP's address is the cabinet comm board's ID plus an offset made of the DSP
 * offset, the combiner index (bits 8-15) and the DSP index (bits 0-7). Each card watches up to 16
 * strings; string masks hold one bit per string.
 */
using System;
using System.Collections.Generic;
using BellaZa.Common;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.Status;

namespace SelvaVio.Devices
{
    /// <summary>
    /// Talks to one combiner DSP over the comm manager, reading its combiner status, its string
    /// statuses and its version. Its address is built from the comm board's ID, the combiner index
    /// and the DSP index, and static helpers split such an offset back into those indices. String
    /// masks in replies carry one bit per StringIndex value, which callers test with the static
    /// checks. PLC frames go out through this board wrapped in the Venus manager's data send
    /// command.
    /// </summary>
    public class SEGemini : SEDSP
    {
        /// <summary>
        /// Each value is the bit position of that string in the mask words, so STRING_1 is bit 0
        /// and STRING_16 is bit 15.
        /// </summary>
        public enum StringIndex
        {
            STRING_1 = 0,
            STRING_2,
            STRING_3,
            STRING_4,
            STRING_5,
            STRING_6,
            STRING_7,
            STRING_8,
            STRING_9,
            STRING_10,
            STRING_11,
            STRING_12,
            STRING_13,
            STRING_14,
            STRING_15,
            STRING_16
        }

        /// <summary>
        /// The combiner index sits above the low 8 bits, which hold the DSP index.
        /// </summary>
        private const int COMBI_INDEX_SHIFT = 8;
        private const uint DSP_INDEX_MASK = 0xFF;

        /// <summary>
        /// Parameter numbers that Command_Device_Version reads to build the version.
        /// </summary>
        public const ushort GEMINI_PARAM_VER_MAJOR = 1;
        public const ushort GEMINI_PARAM_VER_MINOR = 2;
        public const ushort GEMINI_PARAM_VER_BUILD = 3;

        private static readonly SWVersion MINIMUM_GEMINI_VERSION = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT = new SWVersion(0, 0, 0);

        private uint _dspIndex;
        private uint _combiIndex;

        public uint DSPIndex
        {
            get { return _dspIndex; }
        }

        public uint CombiIndex
        {
            get { return _combiIndex; }
        }

        public override DeviceType DeviceType { get { return DeviceType.GEMINI; } }
        public override uint DeviceMaxDataLength { get { return 400; } }
        public override uint DeviceResetDelay { get { return 200; } }

        /// <summary>
        /// The base constructor gets applyOffset false because GetDSPAddressOffset already includes
        /// PROT_INVERTER_OFFSET, so SEDSP must not add it again.
        /// </summary>
        public SEGemini(uint address, bool applyOffset, uint dspIndex, uint combiIndex, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
            : base(applyOffset ? address + GetDSPAddressOffset((int)combiIndex, (int)dspIndex) : address, false, commManager, deviceOwner, version, autoFill)
        {
            _dspIndex = dspIndex;
            _combiIndex = combiIndex;
        }

        #region Addresses and strings

        /// <summary>
        /// What is added to the cabinet comm board's ID to reach DSP dspIndex of combiner card combiIndex.
        /// </summary>
        public static uint GetDSPAddressOffset(int combiIndex, int dspIndex)
        {
            // Worked example: combiIndex 2 and dspIndex 1 give PROT_INVERTER_OFFSET + (2 << 8) +
            // 1, which is PROT_INVERTER_OFFSET + 513. The DSP index is masked to 8 bits, so a
            // dspIndex of 256 or more loses its upper bits, while the combiner index is not
            // masked.
            return ProtocolMain.PROT_INVERTER_OFFSET + ((uint)combiIndex << COMBI_INDEX_SHIFT) + ((uint)dspIndex & DSP_INDEX_MASK);
        }

        /// <summary>
        /// The combiner index within an offset made by GetDSPAddressOffset.
        /// </summary>
        public static int GetCombiIndexFromDSPAddress(uint dspAddressOffset)
        {
            // The argument must be the offset, not the full address, since the comm board's ID is
            // not subtracted. For the example offset, (513 >> 8) gives combiner 2.
            return (int)((dspAddressOffset - ProtocolMain.PROT_INVERTER_OFFSET) >> COMBI_INDEX_SHIFT);
        }

        /// <summary>
        /// The DSP index within an offset made by GetDSPAddressOffset.
        /// </summary>
        public static int GetDSPIndexFromDSPAddress(uint dspAddressOffset)
        {
            // For the example offset, 513 & 0xFF gives DSP 1.
            return (int)((dspAddressOffset - ProtocolMain.PROT_INVERTER_OFFSET) & DSP_INDEX_MASK);
        }

        public static bool IsStringAssembled(StringIndex stringIndex, int assembledStrings)
        {
            // Worked example: a mask of 0x0005 has bits 0 and 2 set, so STRING_1 and STRING_3 are
            // assembled.
            return (assembledStrings & (1 << (int)stringIndex)) != 0;
        }

        public static bool IsStringActive(StringIndex stringIndex, int activeStrings)
        {
            return (activeStrings & (1 << (int)stringIndex)) != 0;
        }

        /// <summary>
        /// Overrides the plain DSP offset so that address-based callers get this card's full
        /// offset.
        /// </summary>
        public override uint GetDSPOffset()
        {
            return GetDSPAddressOffset((int)_combiIndex, (int)_dspIndex);
        }

        #endregion

        #region Status commands

        /// <summary>
        /// The combiner's status: its active strings, voltages, total current and temperature.
        /// </summary>
        public SETelemetryStatusCombi Command_Gemini_Get_CombiStatus_Unified()
        {
            SETelemetryStatusCombi status = null;
            Packet command = BuildCommand((ushort)ProtocolGeminiCommands.PROT_CMD_COMBI_GET_UNIFIED_COMBI_STATUS, null);
            Packet response = Transcieve(command, (ushort)ProtocolGeminiResponses.PROT_RESP_COMBI_GET_UNIFIED_COMBI_STATUS, DeviceDefaultTimeout, DeviceDefaultRetries);
            // A null reply leaves status null, which is what the caller receives. The reads below
            // must keep the reply's field order.
            if (response != null)
            {
                status = new SETelemetryStatusCombi();
                status.ActiveStrings = response.RetrieveUInt16();
                status.ViInv = response.RetrieveSingle();
                status.Total_I = response.RetrieveSingle();
                status.Temperature = response.RetrieveSingle();
                status.VSupply = response.RetrieveSingle();
                status.VCommon = response.RetrieveSingle();
                status.VRef1 = response.RetrieveSingle();
                status.VRef2 = response.RetrieveSingle();
            }
            return status;
        }

        /// <summary>
        /// The status of each string asked for, in the order asked.
        /// </summary>
        public SETelemetryStatusCombiString[] Command_Gemini_Get_StringStatus_Unified(ushort[] stringIndices)
        {
            SETelemetryStatusCombiString[] statuses = null;
            List<object> data = new List<object>(0);
            // Each index goes into the request as a ushort. A null array throws here, and an empty
            // one sends the command with no indices.
            foreach (ushort stringIndex in stringIndices)
            {
                data.Add(stringIndex);
            }

            Packet command = BuildCommand((ushort)ProtocolGeminiCommands.PROT_CMD_COMBI_GET_UNIFIED_STRING_STATUS, data);
            Packet response = Transcieve(command, (ushort)ProtocolGeminiResponses.PROT_RESP_COMBI_GET_UNIFIED_STRING_STATUS, DeviceDefaultTimeout, DeviceDefaultRetries);
            if (response != null)
            {
                // The reply is read as one record per index asked for, in the same order, so the
                // array length follows the request and not the reply.
                statuses = new SETelemetryStatusCombiString[stringIndices.Length];
                for (int i = 0; i < stringIndices.Length; i++)
                {
                    SETelemetryStatusCombiString status = new SETelemetryStatusCombiString();
                    status.StringID = response.RetrieveInt16();
                    status.GeminiStringId = response.RetrieveInt16();
                    status.SwitchesState = response.RetrieveUInt16();
                    status.RCD_I = response.RetrieveSingle();
                    status.String_I = response.RetrieveSingle();
                    status.String_V = response.RetrieveSingle();
                    status.HS_V = response.RetrieveSingle();
                    status.LS_V = response.RetrieveSingle();
                    status.TrippedTests = response.RetrieveUInt16();
                    statuses[i] = status;
                }
            }
            return statuses;
        }

        #endregion

        #region Board

        public override SWVersion Command_Device_Version()
        {
            SWVersion swVersion = new SWVersion();

            // A parameter that can't be read counts as 0 in its part of the version, and the
            // revision keeps its default.
            SEParam swVersionParamMajor = Command_Params_Get(GEMINI_PARAM_VER_MAJOR);
            SEParam swVersionParamMinor = Command_Params_Get(GEMINI_PARAM_VER_MINOR);
            SEParam swVersionParamBuild = Command_Params_Get(GEMINI_PARAM_VER_BUILD);
            swVersion.Major = (swVersionParamMajor != null) ? swVersionParamMajor.ValueUInt32 : 0;
            swVersion.Minor = (swVersionParamMinor != null) ? swVersionParamMinor.ValueUInt32 : 0;
            swVersion.Build = (swVersionParamBuild != null) ? swVersionParamBuild.ValueUInt32 : 0;
            return swVersion;
        }

        public override bool GetIsOkByMinimumDeviceSWVersion()
        {
            // A board whose version was never read fails this check.
            return DeviceSWVersion != null && DeviceSWVersion >= MINIMUM_GEMINI_VERSION;
        }

        public override string GetSWVersionString(SWVersion version)
        {
            // Only major, minor and build are shown. For example, 1.4.7 comes out as "1.4.7".
            if (version == null)
            {
                return "";
            }
            return String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        /// <summary>
        /// Parameters on this board are set without stopping it first.
        /// </summary>
        public override bool ShouldSetParamRequireStop()
        {
            return false;
        }

        protected override ushort GetProtocolCommandForPLC()
        {
            return (ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_KA_DATA_SEND;
        }

        /// <summary>
        /// Saving, saving for a comm board and loading all use the same minimum version.
        /// </summary>
        public override SWVersion GetDeviceReplacerMinimumVersionForSave()
        {
            return MINIMUM_SW_FOR_BOARD_REPLACEMENT;
        }

        public override SWVersion GetDeviceReplacerMinimumVersionForSaveForCommBoard()
        {
            return MINIMUM_SW_FOR_BOARD_REPLACEMENT;
        }

        public override SWVersion GetDeviceReplacerMinimumVersionForLoad()
        {
            return MINIMUM_SW_FOR_BOARD_REPLACEMENT;
        }

        public override ushort GetDeviceParamToCheckForBoardReplacementCompatability()
        {
            return 0;
        }

        #endregion
    }
}
