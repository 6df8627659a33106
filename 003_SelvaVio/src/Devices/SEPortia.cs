/*
 * Drives one communication board as a device on the shared command link: every command method
 * checks the device's software version against a feature minimum, builds an opcode packet with an
 * ordered payload, and sends it through Transcieve or Transmit inherited from ObneViaDevice. The
 * constructor resolves the board's ID, and can also read its version and mode and refresh its
 * identity; it runs these with a short temporary timeout and then restores the defaults. Most
 * getters read numbered parameters through Command_Params_Get and turn a missing reply into 0,
 * false or null instead of throwing. The board-replacement overrides copy up to 367 daily energy
 * values into a BRD file and back. They also store the board ID in the paired DSP, check it on
 * load and move both boards to a new address when the ID changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaVio.Data;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.UnifiedControl;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using BellaZa.Common;
using SelvaVio.BoardReplacement;
using BRDData = SelvaVio.BoardReplacement.BRDData;

namespace SelvaVio.Devices
{
    public class SEPortia : ObneViaDevice
    {
        /// <summary>
        /// Used as an exclusive bound in both board-replacement loops, so day indices 0 to 366 are
        /// saved, and at most 367 values are loaded back.
        /// </summary>
        public const int BOARD_REPLACEMENT_MAX_ENERGY_INDEX = 367;
        /// <summary>
        /// Compared by GetIsOkByMinimumDeviceSWVersion; a device below 2.476.0, or with no detected
        /// version, is reported as not supported.
        /// </summary>
        public static readonly SWVersion MINIMUM_PORTIA_VERSION = new SWVersion(2, 476, 0);

        #region Minimum version for features.

        /// <summary>
        /// Each command method compares DeviceSWVersion with one of these gates before building a
        /// packet and throws SEExceptionCommandNotSupportedException naming the gate when the
        /// device is older.
        /// </summary>
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD = new SWVersion(2, 460, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_PORTIA_GENERIC_COMMANDS = new SWVersion(0, 0, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_PORTIA_S_OK_COMMANDS = new SWVersion(2, 038, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS = new SWVersion(0, 0, 0);
        public static readonly SWVersion MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS = new SWVersion(2, 043, 0);
        public static readonly SWVersion MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS_NEW = new SWVersion(2, 329, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_PORTIA_LOCK_COMMANDS = new SWVersion(3, 000, 0);
        public static readonly SWVersion MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS = new SWVersion(2, 030, 0);
        private static readonly SWVersion MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS = new SWVersion(2, 280, 0);
        public static readonly SWVersion MINIMUM_SW_FOR_PORTIA_ZB_SLAVES = new SWVersion(2, 293, 0);

        #endregion Minimum version for features.

        #region Portia Parameters

        /// <summary>
        /// Parameter indices passed to Command_Params_Get and Command_Params_Set; the FIRST_
        /// entries are bases to which a zero-based index is added, as the slave ID getters do.
        /// </summary>
        public const ushort PORTIA_PARAM_ID = 0x0;

        public const ushort PORTIA_PARAM_VER_MAJOR = 0x1;
        public const ushort PORTIA_PARAM_VER_MINOR = 0x2;
        /// <summary>
        /// Command_Device_Version reads this index only when the device reports more parameters
        /// than this value, so older devices without it still yield a major.minor version.
        /// </summary>
        public const ushort PORTIA_PARAM_VER_BUILD = (ushort)682;
        public const ushort PORTIA_PARAM_VER_CHECKSUM = (ushort)188;

        public const ushort PORTIA_PARAM_SPEC_DEVICE_MODEL = 0x4;
        public const ushort PORTIA_PARAM_SPEC_DEVICE_SERIAL_NUMBER = 0x5;
        /// <summary>
        /// Also used as a count threshold in the constructor: a device whose parameter count does
        /// not exceed 193 is taken to be in VENUS mode.
        /// </summary>
        public const ushort PORTIA_PARAM_SPEC_POLESTAR_MODE = (ushort)193;

        public const ushort PORTIA_PARAM_OPT_NUM_MODS_IN_PAIRING = (ushort)369;
        public const ushort PORTIA_PARAM_OPT_NUM_MODS_SINCE_LAST_PAIRING = (ushort)370;
        public const ushort PORTIA_PARAM_OPT_FIRST_PAIRED_MODULE_ID = (ushort)371;

        public const ushort PORTIA_PARAM_PR_FIRST_PERCENT = (ushort)536;
        public const ushort PORTIA_PARAM_PR_FIRST_COSPHI = (ushort)537;

        public const ushort PORTIA_PARAM_ACTIVATION_STATUS = (ushort)568;
        public const ushort PORTIA_PARAM_ACTIVATION_MAGIC_START = (ushort)569;
        public const ushort PORTIA_PARAM_ACTIVATION_AS = (ushort)579;
        public const ushort PORTIA_PARAM_ACTIVATION_RETRIES = (ushort)580;

        public const ushort PORTIA_PARAM_ERROR_FIRST_ERROR_TIME = (ushort)516;
        public const ushort PORTIA_PARAM_ERROR_FIRST_ERROR_CODE = (ushort)517;
        public const ushort PORTIA_PARAM_ERROR_FIRST_WARNING_TIME = (ushort)526;
        public const ushort PORTIA_PARAM_ERROR_FIRST_WARNING_CODE = (ushort)527;

        public const ushort PORTIA_PARAM_GEMINI_STATUS_COMBI_1 = (ushort)499;
        public const ushort PORTIA_PARAM_GEMINI_STATUS_COMBI_2 = (ushort)500;
        public const ushort PORTIA_PARAM_GEMINI_STATUS_COMBI_3 = (ushort)501;
        public const ushort PORTIA_PARAM_GEMINI_STATUS_COMBI_4 = (ushort)502;
        public const ushort PORTIA_PARAM_GEMINI_NUM_OF_SLAVES = (ushort)503;
        public const ushort PORTIA_PARAM_GEMINI_FIRST_GEMINI_SLAVE_ID = (ushort)504;

        public const ushort PORTIA_PARAM_SETUP_LANGUAGE = (ushort)44;
        public const ushort PORTIA_PARAM_SETUP_COUNTRY_SHORT = (ushort)43;
        public const ushort PORTIA_PARAM_SETUP_TEMPERATURE = (ushort)45;

        public const ushort PORTIA_PARAM_SETUP_ZONE_ENABLE_NA = (ushort)46;
        public const ushort PORTIA_PARAM_SETUP_ZONE_ENABLE_EU = (ushort)47;
        public const ushort PORTIA_PARAM_SETUP_ZONE_ENABLE_APAC = (ushort)48;
        public const ushort PORTIA_PARAM_SETUP_ZONE_ENABLE_ALL = (ushort)49;

        public const ushort PORTIA_PARAM_RS485_MASTER = (ushort)54;
        public const ushort PORTIA_PARAM_RS485_SLAVE_NUM_OF_SLAVES = (ushort)58;
        public const ushort PORTIA_PARAM_RS485_SLAVE_FIRST_SLAVE_ID = (ushort)59;

        public const ushort PORTIA_PARAM_ZB_MASTER = (ushort)50;
        public const ushort PORTIA_PARAM_ZB_SLAVE_NUM_OF_SLAVES = (ushort)602;
        public const ushort PORTIA_PARAM_ZB_SLAVE_FIRST_SLAVE_ID = (ushort)603;


        public const ushort PORTIA_PARAM_BOARD_REPLACEMENT_ABLE = (ushort)708;

        #endregion Portia Parameters

        #region Data

        #region Identity

        /// <summary>
        /// Exposes the numeric address as the board ID; the setter writes only on a real change and
        /// keeps BaseAddress equal to Address, which the board-replacement code relies on when it
        /// readdresses the board.
        /// </summary>
        public uint ID
        {
            get { return (uint)Address; }
            set
            {
                if (!Address.Equals(value))
                {
                    Address = value;
                    BaseAddress = value;
                }
            }
        }

        public override uint DeviceMaxDataLength
        {
            get { return 400; }
        }

        public override uint DeviceResetDelay
		{
			get { return 1000; }
		}


        private int _lastKeepAliveForOptCommandSendTimeInMiliSec = 0;
        public int LastKeepAliveForOptCommandSendTime
        {
            get { return _lastKeepAliveForOptCommandSendTimeInMiliSec; }
        }
        /// <summary>
        /// Milliseconds since the last Command_Portia_ConfToolStart call, from
        /// Environment.TickCount; unchecked int subtraction keeps the difference correct across one
        /// TickCount wrap, and before any call the field is 0 so this equals the raw tick count.
        /// </summary>
        public int LastKeepAliveForOptSendInterval
        {
            get { return Environment.TickCount - _lastKeepAliveForOptCommandSendTimeInMiliSec; }
        }

        /// <summary>
        /// Set from the constructor argument and overwritten by the value read from the device when
        /// autoFill is on.
        /// </summary>
        private POLESTAR_MODE _mode = POLESTAR_MODE.UNKNOWN;
        public POLESTAR_MODE PolestarMode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Stays null until RefreshIdentity succeeds, and is reset to null when the reply is
        /// invalid or the read throws, so callers must check for null.
        /// </summary>
        private PortiaIdentity _identity = null;
        public PortiaIdentity Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        public override DeviceType DeviceType
        {
            get { return DeviceType.PORTIA; }
        }

        #endregion Identity

        #endregion Data

        #region Constructor

        /// <summary>
        /// The base is given the address 0xFFFFFFFF and the real ID is set later through ID, after
        /// the device may have been asked for it.
        /// </summary>
        public SEPortia(CommManager commManager, uint? id, ISECommDeviceOwnerable deviceOwner, SWVersion version, POLESTAR_MODE mode, bool autoFill, bool withIdentify)
            : base(0xFFFFFFFF, commManager, deviceOwner, version, autoFill)
        {
            // Saved so that the shortened creation timeout and single retry below can be undone
            // once the creation queries finish.
            uint backUpTimeout = this.DeviceDefaultTimeout;
            uint backUpRetries = this.DeviceDefaultRetries;

            // During creation a fixed timeout is used and the retries are limited to 1.
            this.DeviceDefaultTimeout = 2000;
            this.DeviceDefaultRetries = 1;

            // in case id is null this is optim mode, which means that a client application wants to verify it can communicate with a certain device.
            if (!id.HasValue)
            {
                // With no ID supplied, the device is switched to single-target addressing and
                // asked for parameter 0, its own ID; a missing reply leaves the ID at 0.
                this.SetSinglecast();
                SEParam paramId = this.Command_Params_Get(PORTIA_PARAM_ID);
                id = (paramId == null) ? 0 : paramId.ValueUInt32;
            }
            ID = id.Value;

            this._mode = mode;
            if (autoFill)
            {
                #region Auto fill
                //  Current SW version & polestar mode are retrieved from device on creation

                DeviceSWVersion = Command_Device_Version(); // if device returned a version, we have a version detected.
                // The version must be read first, because Command_Portia_Get_PolestarMode checks
                // DeviceSWVersion against its gate before it reads the mode parameter.
                _mode = Command_Portia_Get_PolestarMode();

                if (_mode == POLESTAR_MODE.UNKNOWN)
                {
                    // Fallback when the mode parameter gave nothing usable: for example a device
                    // reporting 150 parameters has no index 193, so 193 >= 150 and the mode
                    // becomes VENUS; with 300 parameters the mode stays UNKNOWN.
                    int paramCount = Command_Params_Get_Count();
                    if (PORTIA_PARAM_SPEC_POLESTAR_MODE >= paramCount) _mode = POLESTAR_MODE.VENUS;
                }

                #endregion
            }

            //  After the identity has been refreshed, the default timeout and retries supplied before creation are restored.
            if (withIdentify)
            {
                RefreshIdentity();
            }

            this.DeviceDefaultTimeout = backUpTimeout;
            this.DeviceDefaultRetries = backUpRetries;
        }

        #endregion Constructor

        #region Identity
        /// <summary>
        /// Any exception, including the version-gate exception thrown for devices older than
        /// 2.280.0, is swallowed, so after this call Identity is either a valid identity or null.
        /// </summary>
        public void RefreshIdentity()
        {
            try
            {
                SEGetIdentityResponse identity = Command_Portia_UnifiedAccess_GetIdentity();
                _identity = new PortiaIdentity(identity);
                if (!_identity.IsIdentityValid())
                {
                    _identity = null;
                }
            }
            catch (Exception)
            {
                _identity = null;
            }
        }

        #endregion Identity

        #region Minimum version for features.

        /// <summary>
        /// Returns whether the device SW version is supported by the host application or not.
        /// </summary>
        /// <returns>True if the device version is supported.</returns>
        public override bool GetIsOkByMinimumDeviceSWVersion()
        {
            // A null version counts as unsupported; for example 2.475.9 gives false and 2.476.0
            // gives true.
            return (this.DeviceSWVersion != null && this.DeviceSWVersion >= MINIMUM_PORTIA_VERSION);
        }

        #endregion Minimum version for features.

        public override String GetSWVersionString(SWVersion version)
        {
            if (version == null) return "";
            // Formats as major.minor.build, so version 2.476.0 becomes "2.476.0"; a null version
            // gives an empty string.
            return String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        public uint GetCheckSum()
        {
            // Derived only from the current ID, so it changes whenever ID is reassigned.
            return Utils.GetChecksum(this.ID);
        }

        public string GetChecksumHex(bool withLine)
        {
            String middle = (withLine) ? "-" : " ";
            string format = "{0}" + middle + "{1}";
            // The ID is padded to eight hex digits and the checksum to at least two, joined by "-"
            // or a space, for example "0001A2B3-" followed by the checksum digits when withLine is
            // true.
            return String.Format(format, this.ID.ToString("X8"), this.GetCheckSum().ToString("X2"));
        }

        #region Grid params

        protected override UInt16[] GetGridParameterIndicesToGetFromDevice(Int32 accessLevelIndex)
        {
            // This device supplies no grid parameter index list for any access level; null is
            // returned.
            return null;
        }

        protected override Dictionary<ushort, ParamInfo> BuildGridParameterInfoTable()
        {
            // Likewise no grid parameter info table is built for this device.
            return null;
        }

        #endregion Grid params

        #region Manage SHOULD_SET_PARAM
        /// <summary>
        /// this function is to determine if the Device need to stop.
        /// If Returns True so when saving a setpoint, the Device should be stop and then start
        /// after the setpoint will be saved.
        /// </summary>
        public override bool ShouldSetParamRequireStop()
        {
            // Setpoint saves on this device never go through the stop-then-start sequence.
            return false;
        }
        #endregion Manage SHOULD_SET_PARAM

        #region PORTIA specific commands family

        #region Config Tool

        /// <summary>
        /// The keep-alive timestamp is recorded before sending, so it advances even when the
        /// acknowledgement later fails and the method throws.
        /// </summary>
        public void Command_Portia_ConfToolStart(bool isStart)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_GENERIC_COMMANDS) 
                 throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_GENERIC_COMMANDS, this.DeviceType);

            _lastKeepAliveForOptCommandSendTimeInMiliSec = Environment.TickCount;

            List<object> data = new List<object>(0);
            // The payload is a single byte: 1 to start, 0 to stop.
            data.Add((byte)(isStart ? 1 : 0));

            Packet command = BuildCommand(OPCode.SERVICE_CONFIG_TOOL_START, data);
            Packet packet = Transcieve(command, OPCode.SERVICE_REGULAR_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            // A missing acknowledgement after all retries is reported as
            // SEExceptionCommandAckNotReceived rather than a false result.
            if (packet == null) throw new SEExceptionCommandAckNotReceived();
        }

        public POLESTAR_MODE Command_Portia_Get_PolestarMode()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS)
                throw
                    new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS, this.DeviceType);

            POLESTAR_MODE mode = POLESTAR_MODE.UNKNOWN;
            SEParam param = this.Command_Params_Get(PORTIA_PARAM_SPEC_POLESTAR_MODE);
            if (param != null)
            {
                // The raw parameter value is cast straight to the enum; a missing parameter leaves
                // UNKNOWN, which the constructor's fallback then handles.
                mode = (POLESTAR_MODE)(param.ValueUInt32);
            }
            return mode;
        }

        #endregion Config Tool

        #region Comm

        /// <summary>
        /// The reply is read as a string; null is returned when no reply arrives.
        /// </summary>
        public string Command_Portia_Get_Lcd_Data()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS, this.DeviceType);

            String sn = null;
            Packet command = BuildCommand(OPCode.SERVICE_HOST_GET_DISPLAY_DATA, null);
            Packet response = Transcieve(command, OPCode.SERVICE_DISPLAY_DATA_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                sn = response.RetrieveString();
            }
            return sn;
        }

        public void Command_Portia_Set_LCD_BackLight(bool isEnabled)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS_NEW)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS_NEW, this.DeviceType);

            List<object> data = new List<object>(0);
            // The flag is sent as a 16-bit value, 1 or 0, unlike the single byte used by
            // Command_Portia_ConfToolStart.
            data.Add(isEnabled ? (System.UInt16)1 : (System.UInt16)0);

            Packet command = BuildCommand(OPCode.SERVICE_HOST_SET_BACK_LIGHTING, data);
            Packet response = Transcieve(command, OPCode.SERVICE_REGULAR_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response == null) throw new SEExceptionCommandAckNotReceived();
        }

        public uint GetNumOfRS485Slaves()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS, this.DeviceType);

            uint n = 0;
            SEParam param = this.Command_Params_Get(PORTIA_PARAM_RS485_SLAVE_NUM_OF_SLAVES);
            // A missing parameter reads as zero slaves.
            n = (param == null) ? 0 : param.ValueUInt32;
            return n;
        }

        public bool GetIsRS485Master()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS, this.DeviceType);

            bool isMaster = false;
            SEParam param = this.Command_Params_Get(PORTIA_PARAM_RS485_MASTER);
            // Only a value of exactly 1 counts as master; any other value or a missing parameter
            // gives false.
            isMaster = (param != null) ? param.ValueUInt32 == 1 : false;
            return isMaster;
        }

        public uint GetRS485SlaveID(int index)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS, this.DeviceType);

            uint id = 0;
            // The index is added to the first slave parameter, so index 0 reads parameter 59 and
            // index 2 reads parameter 61; a missing parameter returns ID 0.
            SEParam param = this.Command_Params_Get((ushort)(PORTIA_PARAM_RS485_SLAVE_FIRST_SLAVE_ID + (ushort)index));
            id = (param == null) ? 0 : param.ValueUInt32;
            return id;
        }

        public uint GetNumOfZigBeeSlaves()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_ZB_SLAVES)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_ZB_SLAVES, this.DeviceType);

            uint n = 0;
            SEParam param = this.Command_Params_Get(PORTIA_PARAM_ZB_SLAVE_NUM_OF_SLAVES);
            // A missing parameter reads as zero ZigBee slaves.
            n = (param == null) ? 0 : param.ValueUInt32;
            return n;
        }

        public bool GetIsZigBeeMaster()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_COMM_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_ZB_SLAVES, this.DeviceType);

            bool isMaster = false;
            SEParam param = this.Command_Params_Get(PORTIA_PARAM_ZB_MASTER);
            // As with RS485, only a value of exactly 1 means master.
            isMaster = (param != null) ? param.ValueUInt32 == 1 : false;
            return isMaster;
        }

        public uint GetZigBeeSlaveID(int index)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_ZB_SLAVES)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_ZB_SLAVES, this.DeviceType);

            uint id = 0;
            // Index 0 reads parameter 603, index 1 reads 604, and so on; no reply gives 0.
            SEParam param = this.Command_Params_Get((ushort)(PORTIA_PARAM_ZB_SLAVE_FIRST_SLAVE_ID + (ushort)index));
            id = (param == null) ? 0 : param.ValueUInt32;
            return id;
        }

        #endregion Comm

        #region Other

        /// <summary>
        /// Sends a button press of the given button and duration to the device.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="duration"></param>
        /// <returns>returns: null - not supported or no response, true - ACK received, false - NACK received</returns>
        public bool? Command_Portia_Press_Button(PORTIA_BUTTONS_TYPE button, PORTIA_BUTTONS_DURATION duration)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_LCD_COMMANDS, this.DeviceType);

            bool? isFunctionSupported = null;

            // The button and duration enum values are summed into one combined code, which is sent
            // as a single byte, so the two enums must be laid out so that each pair maps to a
            // distinct PORTIA_BUTTONS_ALL entry.
            PORTIA_BUTTONS_ALL buttonsAll = (PORTIA_BUTTONS_ALL)((int)button + (int)duration);

            // A sum landing on None or COUNT, or a device at or below 2.80, returns null without
            // sending anything.
            if (buttonsAll == PORTIA_BUTTONS_ALL.None ||
                buttonsAll == PORTIA_BUTTONS_ALL.COUNT ||
                this.DeviceSWVersion <= new SWVersion(2, 080))
            {
                return isFunctionSupported;
            }

            List<object> data = new List<object>(0);
            data.Add((byte)buttonsAll);
            Packet command = BuildCommand(OPCode.SERVICE_HOST_PRESS_BUTTON, data);
            Packet response = Transcieve(command, OPCode.SERVICE_REGULAR_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);

            // The reply opcode decides the tri-state result: acknowledgement gives true, a
            // returned packet carrying the negative-acknowledgement opcode gives false, and
            // anything else, including no reply, gives null.
            if (response != null && response.OpCode == (ushort)OPCode.SERVICE_REGULAR_ACK)
            {
                //Ack received
                isFunctionSupported = true;
            }
            else if (response != null && response.OpCode == (ushort)OPCode.SERVICE_REGULAR_NACK)
            {
                //Nack received
                isFunctionSupported = false;
            }
            else
            {
                isFunctionSupported = null;
            }
            return isFunctionSupported;
        }

        public void Command_Portia_Lock(bool enabled, uint blockingTimeoutInMiliSec)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_LOCK_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_LOCK_COMMANDS, this.DeviceType);

            // The payload is a 16-bit status, a fixed 32-bit value and the 32-bit blocking
            // timeout, in that order.
            List<object> data = new List<object>(0);
            ushort status = (ushort)(enabled ? 1 : 0);
            data.Add(status);
            data.Add((uint)0xFFFFFFFB);
            data.Add(blockingTimeoutInMiliSec);
            Packet command = BuildCommand(OPCode.SERVICE_HOST_SET_LOCK, data);
            // Sent with Transmit, so no reply is awaited and the method cannot tell whether the
            // lock took effect; Command_Portia_IsLocked reads it back.
            Transmit(command, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
        }

        public bool Command_Portia_IsLocked()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_LOCK_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_LOCK_COMMANDS, this.DeviceType);

            bool isLock = false;

            Packet command = BuildCommand(OPCode.SERVICE_HOST_GET_LOCK_STATUS, null);
            Packet response = Transcieve(command, OPCode.SERVICE_HOST_LOCK_STATUS, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                try
                {
                    // A reply too short to hold the status is tolerated and reported as unlocked,
                    // the same as no reply at all.
                    ushort status = response.RetrieveUInt16();
                    isLock = (status == 1);
                }
                catch (Exception)
                {
                    // ignored for back compatability.
                }
            }
            return isLock;
        }

        public float Command_Portia_GetEnergyStatistic(ushort dayIndex)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS, this.DeviceType);

            float statistic = 0;

            List<object> data = new List<object>(0);
            // The day index is sent as a 16-bit value; 0 is returned when no reply arrives, so a
            // missing reply cannot be told apart from a day with zero energy.
            data.Add(dayIndex);
            Packet command = BuildCommand(OPCode.SERVICE_HOST_GET_DAY_ENERGY, data);
            Packet response = Transcieve(command, OPCode.SERVICE_HOST_DAY_ENERGY_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                statistic = response.RetrieveSingle();
            }
            return statistic;
        }

        public void Command_Portia_SetEnergyStatistic(ushort dayIndex, float value)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS, this.DeviceType);

            List<object> data = new List<object>(0);
            data.Add(dayIndex);
            // The payload is the 16-bit day index followed by the value as a 32-bit float.
            data.Add(value);
            Packet command = BuildCommand(OPCode.SERVICE_HOST_SET_DAY_ENERGY, data);
            Packet response = Transcieve(command, OPCode.SERVICE_REGULAR_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response == null) throw new SEExceptionCommandAckNotReceived();
        }

        public void Command_Portia_ClearEnergyStatistic()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS, this.DeviceType);

            // Clears all stored statistics; ReplacerState_Load_ConfigureParameters stops the
            // device before calling this.
            Packet command = BuildCommand(OPCode.SERVICE_HOST_STATISTICS_RESET, null);
            Packet response = Transcieve(command, OPCode.SERVICE_REGULAR_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response == null) throw new SEExceptionCommandAckNotReceived();
        }

        #endregion Other

        #region Remote Control / State Machine Api

        public SEGetIdentityResponse Command_Portia_UnifiedAccess_GetIdentity()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS, this.DeviceType);

            SEGetIdentityResponse result = null;
            Packet command = BuildCommand(OPCode.SERVICE_HOST_GET_IDENTITY, null);
            Packet response = Transcieve(command, OPCode.SERVICE_GET_IDENTITY_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                result = new SEGetIdentityResponse();
                // Fields are read in wire order: family, type, record count, then that many
                // records of a 32-bit serial number followed by a 16-bit version; a count larger
                // than the data would make the reads run past the payload.
                result.ProductFamily = response.RetrieveUInt16();
                result.ProductType = response.RetrieveUInt16();
                result.NumberOfControllerRecords = response.RetrieveUInt16();
                for (int index = 0; index < result.NumberOfControllerRecords; index++)
                {
                    UInt32 serialNumber = response.RetrieveUInt32();
                    UInt16 productVersion = response.RetrieveUInt16();
                    result.ControllerRecords.Add(new SEControllerRecord(serialNumber, productVersion));
                }
            }
            return result;
        }

        public SESupportedCommandResponse Command_Portia_UnifiedAccess_GetSupportedCommands(ushort commandCountOffset, ushort maxCommandsToRetrieve)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS, this.DeviceType);

            SESupportedCommandResponse result = null;
            List<object> data = new List<object>(0);
            // Offset and maximum ask for one page of the supported-command list; the reply gives
            // how many entries this page holds and the overall total, so a caller can ask again
            // from offset plus the retrieved count until it reaches the total.
            data.Add(commandCountOffset);
            data.Add(maxCommandsToRetrieve);
            Packet command = BuildCommand(OPCode.SERVICE_HOST_GET_SUPPORTED_COMMANDS, data);
            Packet response = Transcieve(command, OPCode.SERVICE_GET_SUPPORTED_COMMANDS_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                result = new SESupportedCommandResponse();
                result.NumberOfcommandsRetrieved = response.RetrieveUInt16();
                result.NumberOfcommandsTotal = response.RetrieveUInt16();
                // Each entry is a 16-bit opcode followed by a 16-bit version, repeated for the
                // retrieved count only.
                for (int index = 0; index < result.NumberOfcommandsRetrieved; index++)
                {
                    UInt16 opCode = response.RetrieveUInt16();
                    UInt16 productVersion = response.RetrieveUInt16();
                    result.SupportedCommands.Add(new SESupportedCommand(opCode, productVersion));
                }
            }
            return result;
        }

        public SEPairingStartResponse Command_Portia_UnifiedAccess_PairingStart()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS, this.DeviceType);

            SEPairingStartResponse result = null;
            Packet command = BuildCommand(OPCode.SERVICE_HOST_SET_PAIRING_REQUEST, null);
            Packet response = Transcieve(command, OPCode.SERVICE_PAIRING_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                result = new SEPairingStartResponse();
                // The reply holds a 32-bit session ID then a 16-bit info word; null is returned if
                // no reply arrives.
                result.SessionId = response.RetrieveUInt32();
                result.Info = response.RetrieveUInt16();
            }
            return result;
        }

        public SEPairingStatusResponse Command_Portia_UnifiedAccess_GetPairingStatus()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS, this.DeviceType);

            SEPairingStatusResponse result = null;
            Packet command = BuildCommand(OPCode.SERVICE_HOST_GET_PAIRING_STATUS, null);
            Packet response = Transcieve(command, OPCode.SERVICE_PAIRING_STATUS_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                result = new SEPairingStatusResponse();
                // Read strictly in this order: session ID, info, stage, total stages, stage
                // progress, then 32-bit remaining time and stage data.
                result.SessionId = response.RetrieveUInt32();
                result.Info = response.RetrieveUInt16();
                result.Stage = response.RetrieveUInt16();
                result.TotalStages = response.RetrieveUInt16();
                result.StageProgress = response.RetrieveUInt16();
                result.RemainingTime = response.RetrieveUInt32();
                result.StageData = response.RetrieveUInt32();
            }
            return result;
        }


        public void Command_Portia_UnifiedAccess_ProductReset(uint delay)
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS, this.DeviceType);

            List<object> data = new List<object>(0);
            // The delay is sent as a 32-bit value; the method throws if the acknowledgement does
            // not arrive.
            data.Add(delay);
            Packet command = BuildCommand(OPCode.SERVICE_HOST_PRODUCT_RESET, data);
            Packet response = Transcieve(command, OPCode.SERVICE_REGULAR_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response == null) throw new SEExceptionCommandAckNotReceived();
        }

        public UInt16 Command_Portia_UnifiedAccess_GetMaxPacketSize()
        {
            if (this.DeviceSWVersion < MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS)
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SW_FOR_PORTIA_REMOTE_CONTROL_COMMANDS, this.DeviceType);

            UInt16 sizeInBytes = 0;
            Packet command = BuildCommand(OPCode.SERVICE_MAX_PACKET, null);
            Packet response = Transcieve(command, OPCode.SERVICE_MAX_PACKET_RESPONSE, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);
            if (response != null)
            {
                // Zero is returned when the device does not answer.
                sizeInBytes = response.RetrieveUInt16();
            }
            return sizeInBytes;
        }

        #endregion Remote Control

        /// <summary>
        /// Retrieves from the Device its SW version.
        /// The version is built out of 3 params: version major, version minor and version build.
        /// </summary>
        /// <returns></returns>
        public override SWVersion Command_Device_Version()
        {
            // Fields not read stay at the default from the SWVersion constructor; a non-numeric
            // parameter string makes UInt32.Parse throw.
            SWVersion version = new SWVersion();

            SEParam sePortiaMajor = this.Command_Params_Get(PORTIA_PARAM_VER_MAJOR);
            SEParam sePortiaMinor = this.Command_Params_Get(PORTIA_PARAM_VER_MINOR);
            string strMajor = (sePortiaMajor != null) ? sePortiaMajor.GetParamAsString() : null;
            string strMinor = (sePortiaMinor != null) ? sePortiaMinor.GetParamAsString() : null;

            if (strMajor != null) version.Major = UInt32.Parse(strMajor);
            if (strMinor != null) version.Minor = UInt32.Parse(strMinor);

            int paramCount = this.Command_Params_Get_Count();
            // For example a device reporting 682 parameters or fewer has no build parameter, so
            // the build is left at its default and only major.minor come from the device.
            if (paramCount > PORTIA_PARAM_VER_BUILD)
            {
                SEParam sePortiaBuild = this.Command_Params_Get(PORTIA_PARAM_VER_BUILD);
                string strBuild = (sePortiaBuild != null) ? sePortiaBuild.GetParamAsString() : null;
                if (strBuild != null) version.Build = UInt32.Parse(strBuild);
            }
            return version;
        }

        #endregion PORTIA specific commands family


		#region Board Replacement

		public override SWVersion GetDeviceReplacerMinimumVersionForSave()
		{
			// Save has no version restriction beyond the 0.0.0 gate; load requires 2.460.0 or
			// later.
			return MINIMUM_SW_FOR_BOARD_REPLACEMENT_SAVE;
		}

		public override SWVersion GetDeviceReplacerMinimumVersionForLoad()
		{
			return MINIMUM_SW_FOR_BOARD_REPLACEMENT_LOAD;
		}

		public override UInt16 GetDeviceParamToCheckForBoardReplacementCompatability()
		{
			// Parameter the replacement flow reads to decide whether this board can take part in
			// board replacement.
			return PORTIA_PARAM_BOARD_REPLACEMENT_ABLE;
		}

		public override UInt16 GetDeviceParamToStorePortiaIDForBoardReplacement()
		{
			// The communication board stores no ID of its own for replacement; the save and verify
			// steps ask the DSP board instead, and treat a 0 from it as an error.
			return 0;
		}

		public override UInt32 GetBoardParamIDForFileLoad(SEPortia commBoard, SEDSP dspBoard)
		{
			// Returns the communication board ID that was stored in the DSP at save time, read
			// from the parameter the DSP names.
			var paramToStorePortiaID = dspBoard.GetDeviceParamToStorePortiaIDForBoardReplacement();
			var param = dspBoard.Command_Params_Get(paramToStorePortiaID);
			return param.ValueUInt32;
		}

		#region Save

		public override void ReplacerState_Save_SaveParameters(BRDData.BRDFile brdFile)
		{
			// Base parameters are saved first, then the energy history, and last the board ID is
			// written into the DSP.
			base.ReplacerState_Save_SaveParameters(brdFile);

			UpdateEnergyDataSavedStart();

			var maxIndex = BOARD_REPLACEMENT_MAX_ENERGY_INDEX;
			UpdateBoardReplacementLog("Saving Energy Data: (max " + maxIndex + ")");
			// The list is replaced on each save, and each value is stored as text from
			// float.ToString, which uses the current culture.
			brdFile.DailyEnergyData = new List<BRDData.BRDEnergyData>(0);
			var index = 0;
			for (; index < maxIndex; index++)
			{
				var energyIndex = (ushort)index;
				// One request per day: 367 round trips, each with the default timeout and retries,
				// and a missing reply stores 0 for that day.
				float dayValue = Command_Portia_GetEnergyStatistic(energyIndex);
				brdFile.DailyEnergyData.Add(new BRDData.BRDEnergyData(energyIndex, dayValue.ToString()));
				UpdateEnergyDataSavedUpdate(energyIndex, (ushort)maxIndex);
				UpdateBoardReplacementLog(string.Format("[Day {0:000} = {1}]", energyIndex, dayValue.ToString()));
			}

			// Save the portia ID of Portia master in the DSP's USER NVRAM.
			// On loading of the file, DSP will check this ID and will fail to come out of stop if the ID of the
			// Portia to which it is connected is different.
			var portiaToStorePortiaIDParamForBoardReplacement = brdFile.DSPBoard.GetDeviceParamToStorePortiaIDForBoardReplacement();
			// The DSP must name a non-zero parameter to hold the ID; otherwise saving stops here
			// after the energy data has already been collected.
			if (portiaToStorePortiaIDParamForBoardReplacement <= 0) throw new Exception();
			var portiaIDParam = new SEParam(portiaToStorePortiaIDParamForBoardReplacement, brdFile.CommBoardID);
			// Written to the DSP, not to this board, so that ReplacerState_Load_VerifyCompliance
			// can later compare it with the ID in the file.
			brdFile.DSPBoard.Command_Params_Set(portiaIDParam, true, true);
			UpdateBoardReplacementLog("Communication board ID stored");
			UpdateEnergyDataSavedEnd();
			UpdateBoardReplacementLog("Saving Energy Data: Done");
		}

		#endregion Save

		#region Load

		/// <summary>
		/// Verify the communication board and the DSP match in ID. DSP is configured to stop if communication board in which it is connected is different than what is in the NVRAM.
		/// This prevents the installer from directly connecting a new board and trying to load file in.
		/// The installer has to first use the Portia ID restore file for setting the ID and only then has to load the BRD file for replacement.
		/// If communication board ID is changed and user tries to load the BRD file of the DSp board then NVRAM is not saved for newly generated Portia ID and when loaded it will generate mismatch error.
		/// So this will force the installer to first load the restore calibration file.
		/// </summary>
		/// <param name="brdFile"></param>
		public override void ReplacerState_Load_VerifyCompliance(BRDData.BRDFile brdFile)
		{
			// A stored value of 0 is accepted as not yet set; any other stored value must equal
			// the file's board ID, for example stored 0x00012345 with file ID 0x00012346 throws.
			base.ReplacerState_Load_VerifyCompliance(brdFile);
			var portiaIDParamForBoardReplacement = brdFile.DSPBoard.GetDeviceParamToStorePortiaIDForBoardReplacement();
			if (portiaIDParamForBoardReplacement == 0) throw new ArgumentException();
			var portiaParam = brdFile.DSPBoard.Command_Params_Get(portiaIDParamForBoardReplacement);
			if (portiaParam.ValueUInt32 != 0 && portiaParam.ValueUInt32 != brdFile.CommBoardID) throw new SEExceptionBoardReplacementPortiaIDForReplacedBoardDoesNotMatchStoredPortiaID();
		}

		/// <summary>
		/// Configure Portia ID and DSP
		/// </summary>
		/// <param name="brdFile"></param>
		public override void ReplacerState_Load_PreConfigureParameters(BRDData.BRDFile brdFile)
		{
			base.ReplacerState_Load_PreConfigureParameters(brdFile);

			// Check and update Portia ID.
			var currentPortiaID = this.Address;
			// Nothing is done when the board already has the file's ID; only a differing ID
			// triggers the rewrite, reset and readdressing below.
			var newPortiaID = brdFile.CommBoardID;
			if (currentPortiaID != newPortiaID)
			{
				UpdateBoardReplacementLog("Restoring communication board...");
				var param = new SEParam(PORTIA_PARAM_ID, newPortiaID);
				// The new ID is written to the device's ID parameter before the local ID changes,
				// since the write is addressed to the current ID.
				this.Command_Params_Set(param, true, false);

				// Update ID
				ID = newPortiaID;

				// The DSP address is derived from the board ID plus the DSP's own offset, so it
				// moves with the board; the old value is kept so a failed change can be undone.
				var originalDspAddress = brdFile.DSPBoard.Address;
				brdFile.DSPBoard.Address = this.ID + brdFile.DSPBoard.GetDSPOffset();
				brdFile.DSPBoard.BaseAddress = this.ID + brdFile.DSPBoard.GetDSPOffset();

				// Read back from the new address to confirm the device took the new ID; on a
				// mismatch the local ID and the DSP address are restored and the step throws.
				var pidParam = this.Command_Params_Get(PORTIA_PARAM_ID);
				if (pidParam.ValueUInt32 != newPortiaID)
				{
					ID = currentPortiaID;

					brdFile.DSPBoard.BaseAddress = originalDspAddress;
					brdFile.DSPBoard.Address = originalDspAddress;

					throw new SEExceptionBoardReplacementPortiaIDCouldNotBeChanged();
				}
				// The reset and the wait for the device to communicate again let the new ID take
				// effect before the load continues.
				this.Command_Device_Reset(true);
				this.WaitForDeviceToCommunicate(6);

				UpdateBoardReplacementLog("Restoring communication board completed successfully");
				UpdateBoardReplacementPortiaIDUpdated(ID);

				// Beyond this point, the DSP will not communicate with the Portia until Portia is reset. But, we still need to configure DSP. So, BaseAddresses are set accordingly.
			}
		}

		/// <summary>
		/// Application calls this method during the Load stage (If a BRD file is read successfully) to allow device specific implementation to read the device parameters from the BRDFile object into the device.
		/// </summary>
		/// <param name="brdFile"></param>
		public override void ReplacerState_Load_ConfigureParameters(BRDData.BRDFile brdFile)
		{
			UpdateEnergyDataLoadedStart();

			base.ReplacerState_Load_ConfigureParameters(brdFile);

			// At most 367 values are loaded; a missing list gives a count of 0, and extra entries
			// in the file are ignored.
			var itemCount = Math.Min(BOARD_REPLACEMENT_MAX_ENERGY_INDEX, brdFile.DailyEnergyData != null ? brdFile.DailyEnergyData.Count : 0);
			UpdateBoardReplacementLog("Loading Energy data: (" + itemCount + " values)");

			bool isSave = false;
			bool isReset = false;
			// Must stop in order for statistics clear to work.
			this.Command_Device_Stop();
			// Marked right after the stop, so the closing reset always runs, even when there are
			// no values to write and the device would otherwise be left stopped.
			isReset = true;
			UpdateBoardReplacementLog("Device stopped");

			this.Command_Portia_ClearEnergyStatistic();
			UpdateBoardReplacementLog("Statistics ready for update");

			var index = 0;
			for (; index < itemCount; index++)
			{
				var energyIndex = (ushort)index;
				BRDData.BRDEnergyData item = brdFile.DailyEnergyData[index];
				// Parsed with float.Parse in the current culture, matching the text produced by
				// float.ToString at save time; unparsable text throws and ends the load.
				var dayValue = float.Parse(item.DayValue);
				// Entries are written by list position, not by their stored day index, so the list
				// order in the file decides which day each value lands on.
				this.Command_Portia_SetEnergyStatistic(energyIndex, dayValue);
				isSave = true;
				UpdateBoardReplacementLog(string.Format("[Day {0:000} = {1}]", energyIndex, dayValue.ToString()));
				UpdateEnergyDataLoadedUpdate(energyIndex, (ushort)itemCount);
			}

			if (isSave)
			{
			    // Parameters are persisted only when at least one value was written.
			    this.Command_Params_Save();
			    UpdateBoardReplacementLog("Params saved");
			}

			if (isSave || isReset)
			{
				// The reset restarts the device after the stop above, and the wait lets it come
				// back before the end of the load is reported.
				this.Command_Device_Reset(true);
				this.WaitForDeviceToCommunicate(6);
			}

			UpdateEnergyDataLoadedEnd();
			UpdateBoardReplacementLog("Loading Energy Data: Done");
		}

		#endregion Load

		#endregion Board Replacement
    }
}
