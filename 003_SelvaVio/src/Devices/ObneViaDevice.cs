/*
 * Base class for devices reached over a packet link. It builds requests addressed to Address with
 * a running ID, sends them through the shared CommManager with retries, timeouts and NACK checks,
 * and decodes the replies into parameters, versions and upgrade data. Three in-memory parameter
 * tables are filled by reading indices one at a time, while a notifier held only for that call
 * gets start, progress, error and end reports. Firmware upgrade sends a start command, chunked
 * writes and then a finish command. Board replacement saves every parameter into a BRD file and
 * restores it through verify, stop, write, save, smart-load and reset steps.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.Data;

using SelvaVio.UpgradeScript;
using SelvaVio.BoardReplacement;
using SelvaVio.BoardReplacement.Base;
using SelvaVio.BoardReplacement.BRDData;

using BellaZa.Common;

using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;

namespace SelvaVio.Devices
{
    /// <summary>
    /// Each command that depends on firmware compares DeviceSWVersion with a minimum and throws
    /// SEExceptionCommandNotSupportedException before anything is sent. DeviceSWVersion must
    /// therefore be set, by the constructor argument or by autoFill, before any command is used.
    /// </summary>
    public abstract class ObneViaDevice : ISECommCommandable, ISECommReplacable
    {
        /// <summary>
        /// With every field zero, the version gates that use these constants reject only a version
        /// that compares lower than 0.0.0.0.
        /// </summary>
        protected static readonly SWVersion MINIMUM_SWVERSION_FOR_PARAMS = new SWVersion(0, 0, 0, 0);
        protected static readonly SWVersion MINIMUM_SWVERSION_FOR_PARAMS_SMART_LOAD = new SWVersion(2, 380, 0, 0);
        protected static readonly SWVersion MINIMUM_SWVERSION_FOR_MISC = new SWVersion(0, 0, 0, 0);
        protected static readonly SWVersion MINIMUM_SWVERSION_FOR_UPGRADE = new SWVersion(0, 0, 0, 0);

        protected const int SLEEP_TIME_AFTER_RESET_DEFAULT = 1000;

        /// <summary>
        /// WaitForDeviceToCommunicate polls every 500 ms inside this window, so with the default it
        /// makes at most about 240 attempts and then returns without reporting failure.
        /// </summary>
        private const int WAIT_FOR_DEVICE_TO_COMMUNICATE_TIMEOUT_IN_MS = 120000;        // Total time, 2 mins
        private const int THREAD_SLEEP_FOR_WAIT_FOR_DEV_TO_COMM = 500;                  // Loop every 500ms

        protected const string UPGRADE_EXCEPTION_DATA = "BytesCompleted";

        protected const int REMOTE_ACCESS_DEFAULT_TIMEOUT_OVERRIDE = 5000;
        protected const int REMOTE_ACCESS_DEFAULT_RETRIES_OVERRIDE = 100;

        /// <summary>
        /// Named values for the waitForAck argument of the set commands. True sends through
        /// Transcieve and requires an ACK_PARAM reply. False sends through Transmit and never waits
        /// for a reply.
        /// </summary>
        protected const bool WAIT_FOR_ACK = true;
        protected const bool DONT_WAIT_FOR_ACK = false;

        /// <summary>
        /// Written into the Source field of every packet BuildCommand creates, until SetSourceID
        /// replaces it.
        /// </summary>
        private const uint DEFAULT_SOURCE_ID = 0xFFFFFFFD;
        /// <summary>
        /// These are the timeout and retry count that commands pass to Transcieve or Transmit
        /// unless they supply their own, as Command_Upgrade_Start does. Each retry is a separate
        /// SendReceive call given this timeout, so the defaults allow 5 calls of 20000 ms each.
        /// </summary>
        private const uint DEFAULT_TIMEOUT = 20000;
        private const uint DEFAULT_RETRIES = 5;
        /// <summary>
        /// Setting Address to the broadcast value makes Transcieve send once and return without
        /// waiting for a reply. Only the broadcast value is compared there; the single-cast value
        /// still waits for replies.
        /// </summary>
        private const uint DEFAULT_BROADCAST_ADDRESS = 0xFFFFFFFF;
        private const uint DEFAULT_SINGLE_CAST_ADDRESS = 0xFFFFFFFC;
        private const int VERSION_COMMAND = 1;

        /// <summary>
        /// Bank selectors that DoUpgrade recognises. Any other value is treated as a numbered bank,
        /// written at bank × 65536 with a zero final checksum.
        /// </summary>
        private const int BANK_NONE = -1;
        private const int BANK_PERMANENT = 32768;
        private const int BANK_TEMP_1 = 1;

        /// <summary>
        /// Board replacement reports its log lines and progress through these events. The protected
        /// Update helpers below raise each event only when a handler is attached.
        /// </summary>
        public delegate void OnBoardReplacementLogReportedEventHandler(string message);
        public event OnBoardReplacementLogReportedEventHandler OnBoardReplacementLogReported;

        public delegate void OnBoardReplacementPortiaIDChangedEventHandler(uint newID);
        public event OnBoardReplacementPortiaIDChangedEventHandler OnBoardReplacementPortiaIDChanged;

        public delegate void OnBoardReplacementParamSavedStartEventHandler();
        public event OnBoardReplacementParamSavedStartEventHandler OnBoardReplacementParamSavedStart;

        public delegate void OnBoardReplacementParamSavedUpdateEventHandler(ushort paramIndex, ushort paramsTotal);
        public event OnBoardReplacementParamSavedUpdateEventHandler OnBoardReplacementParamSavedUpdate;

        public delegate void OnBoardReplacementParamSavedEndEventHandler();
        public event OnBoardReplacementParamSavedEndEventHandler OnBoardReplacementParamSavedEnd;

        public delegate void OnBoardReplacementParamLoadedStartEventHandler();
        public event OnBoardReplacementParamLoadedStartEventHandler OnBoardReplacementParamLoadedStart;

        public delegate void OnBoardReplacementParamLoadedUpdateEventHandler(ushort paramIndex, ushort paramsTotal);
        public event OnBoardReplacementParamLoadedUpdateEventHandler OnBoardReplacementParamLoadedUpdate;

        public delegate void OnBoardReplacementParamLoadedEndEventHandler();
        public event OnBoardReplacementParamLoadedEndEventHandler OnBoardReplacementParamLoadedEnd;

        public delegate void OnBoardReplacementEnergyDataSavedStartEventHandler();
        public event OnBoardReplacementEnergyDataSavedStartEventHandler OnBoardReplacementEnergyDataSavedStart;

        public delegate void OnBoardReplacementEnergyDataSavedUpdateEventHandler(ushort paramIndex, ushort paramsTotal);
        public event OnBoardReplacementEnergyDataSavedUpdateEventHandler OnBoardReplacementEnergyDataSavedUpdate;

        public delegate void OnBoardReplacementEnergyDataSavedEndEventHandler();
        public event OnBoardReplacementEnergyDataSavedEndEventHandler OnBoardReplacementEnergyDataSavedEnd;

        public delegate void OnBoardReplacementEnergyDataLoadedStartEventHandler();
        public event OnBoardReplacementEnergyDataLoadedStartEventHandler OnBoardReplacementEnergyDataLoadedStart;

        public delegate void OnBoardReplacementEnergyDataLoadedUpdateEventHandler(ushort paramIndex, ushort paramsTotal);
        public event OnBoardReplacementEnergyDataLoadedUpdateEventHandler OnBoardReplacementEnergyDataLoadedUpdate;

        public delegate void OnBoardReplacementEnergyDataLoadedEndEventHandler();
        public event OnBoardReplacementEnergyDataLoadedEndEventHandler OnBoardReplacementEnergyDataLoadedEnd;

        /// <summary>
        /// _address is the destination of every packet built. _baseAddress keeps the constructor
        /// address so SetOriginalAddress can restore it after a broadcast or single-cast switch.
        /// </summary>
        private uint _baseAddress;
        private uint _address;
        private SWVersion _deviceSWVersion = new SWVersion();
        /// <summary>
        /// Set only while an Update*FromDevice call runs, and reset to null when that call returns
        /// normally.
        /// </summary>
        private ISEParamUpdateNotifiable _paramNotifier;
        private ISEReplacerNotifiable _replacerNotifier;
        private ISECommDeviceOwnerable _deviceOwner;
        /// <summary>
        /// Packet ID that GetNextID hands out and then increments, so every built packet gets the
        /// next value.
        /// </summary>
        private ushort _runningID;
        private uint _sourceID = DEFAULT_SOURCE_ID;
        private uint _deviceDefaultTimeout = DEFAULT_TIMEOUT;
        private uint _deviceDefaultRetries = DEFAULT_RETRIES;
        /// <summary>
        /// Environment.TickCount at the latest send. It stays 0 until the first command goes out.
        /// </summary>
        private int _lastCommandSendTimeInMiliSec;

        private CommManager _commManager;

        /// <summary>
        /// Each of the three tables maps a parameter index to the last value read from the device.
        /// The Clear methods set a table field to null, so the constructor and the board update
        /// have to recreate the tables.
        /// </summary>
        private Dictionary<ushort, ParamData> _parameterCommissioningTestTable;
        private Dictionary<ushort, ParamData> _parameterBoardTable;
        private Dictionary<ushort, ParamData> _parameterGridTable;
        /// <summary>
        /// Caches the result of BuildGridParameterInfoTable. A null result is not kept, so the
        /// builder runs again on the next request.
        /// </summary>
        private Dictionary<ushort, ParamInfo> _parameterInfoTable;
        #region Properties

        public uint BaseAddress
        {
            get
            { 
                return _baseAddress; 
            }
            set 
            {
                _baseAddress = value; 
            }
        }

        public uint Address
        {
            get 
            { 
                return _address; 
            }
            set 
            { 
                _address = value; 
            }
        }

        /// <summary>
        /// Compared with each command's minimum before sending. The constructor sets it from the
        /// version argument or, with autoFill, from the device's reply.
        /// </summary>
        public SWVersion DeviceSWVersion
        {
            get
            {
                return _deviceSWVersion;
            }
            set
            {
                _deviceSWVersion = value;
            }
        }

        public ISEParamUpdateNotifiable ParamNotifier
        {
            get 
            { 
                return _paramNotifier; 
            }
            set 
            {
                _paramNotifier = value; 
            }
        }

        public ISEReplacerNotifiable ReplacerNotifier
        {
            get
            {
                return _replacerNotifier;
            }
            set
            {
                _replacerNotifier = value;
            }
        }

        public ISECommDeviceOwnerable DeviceOwner
        {
            get
            {
                return _deviceOwner;
            }
            set
            {
                _deviceOwner = value;
            }
        }

        public int LastCommandSendTime
        {
            get
            {
                return _lastCommandSendTimeInMiliSec;
            }
        }

        /// <summary>
        /// Milliseconds since the last send, computed as the difference of two
        /// Environment.TickCount values. A send at 10000 read at 10750 gives 750. Before any send
        /// the stored time is 0, so this returns the raw tick count.
        /// </summary>
        public int LastCommandSendInterval
        {
            get
            {
                return Environment.TickCount - _lastCommandSendTimeInMiliSec;
            }
        }

        /// <summary>
        /// Becomes null after Dispose.
        /// </summary>
        public CommManager CommManager
        {
            get 
            { 
                return _commManager;
            }
        }

        public virtual int Bank
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Changing this affects every later command that uses the defaults, including the
        /// parameter polling in WaitForDeviceToCommunicate.
        /// </summary>
        public uint DeviceDefaultTimeout
        {
            get
            {
                return _deviceDefaultTimeout;
            }

            set 
            { 
                _deviceDefaultTimeout = value;
            }
        }

        public uint DeviceDefaultRetries
        {
            get
            {
                return _deviceDefaultRetries;
            }

            set
            {
                _deviceDefaultRetries = value;
            }
        }
        
        /// <summary>
        /// DeviceMaxDataLength sizes every packet and bounds both the batched parameter reads and
        /// the upgrade chunk size. DeviceResetDelay is the payload of a reset that waits for its
        /// ACK.
        /// </summary>
        public abstract DeviceType DeviceType { get; }

        public abstract uint DeviceMaxDataLength { get; }

        public abstract uint DeviceResetDelay { get; }

        #endregion

        /// <summary>
        /// When autoFill is true, the abstract Command_Device_Version runs from this base
        /// constructor. The override therefore executes before the derived constructor body and can
        /// rely only on state set here, such as the address, owner and CommManager.
        /// </summary>
        public ObneViaDevice(uint address, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
        {
            _deviceOwner = deviceOwner;
            _commManager = commManager;
            _deviceSWVersion = version;
            _baseAddress = address;
            _address = address;

            // Remove any old parameters from the Commissioning test parameter table and create a new one
            ClearCommissioningTestParametersTable();
            // ClearCommissioningTestParametersTable leaves the field null in every case, so this
            // check creates a fresh table each time. The same holds for the grid and board tables
            // below, and the Add and Set methods use these tables without a null check.
            if (_parameterCommissioningTestTable == null)
            {
                _parameterCommissioningTestTable = new Dictionary<ushort, ParamData>();
            }

            // Remove any old parameters from the grid parameter table and create a new one
            ClearGridParametersTable();
            if (_parameterGridTable == null)
            {
                _parameterGridTable = new Dictionary<ushort, ParamData>();
            }

            // Remove any old parameters from the board parameter table and create a new one
            ClearBoardParametersTable();
            if (_parameterBoardTable == null)
            {
                _parameterBoardTable = new Dictionary<ushort, ParamData>();
            }

            if (autoFill)
            {
                _deviceSWVersion = Command_Device_Version();
            }
       }

        /// <summary>
        /// Drops the link to the CommManager. Transmit checks for this and returns without sending.
        /// </summary>
        public virtual void Dispose()
        {
            _commManager = null;
        }

        /// <summary>
        /// Every packet built after this goes to the broadcast address, and Transcieve sends each
        /// one once without waiting for a reply.
        /// </summary>
        public void SetBroadcast()
        {
            _address = DEFAULT_BROADCAST_ADDRESS;
        }

        /// <summary>
        /// Later packets go to the single-cast address. Unlike broadcast, replies are still awaited
        /// and retried.
        /// </summary>
        public void SetSinglecast()
        {
            _address = DEFAULT_SINGLE_CAST_ADDRESS;
        }

        /// <summary>
        /// Restores the address given to the constructor, or the last value written to BaseAddress.
        /// </summary>
        public void SetOriginalAddress()
        {
            _address = _baseAddress;
        }


        /// <summary>
        /// Rebuilds an SEParam from a stored ParamData by parsing its string Value according to its
        /// Type. It returns null for a null input, an unknown type, or text that fails to parse,
        /// such as "12.5" stored as UINT32, because the parse exception is swallowed.
        /// </summary>
        private SEParam ConvertParamDataToSEParam(ParamData data)
        {
            SEParam separam = null;
            if (data != null)
            {
                try
                {
                    switch ((ParamType)data.Type)
                    {
                        case ParamType.UINT32:
                            separam = new SEParam(data.Index, UInt32.Parse(data.Value));
                            break;
                        case ParamType.FLOAT:
                            // Single.Parse follows the current culture, so the decimal separator
                            // in the stored text must match that culture.
                            separam = new SEParam(data.Index, Single.Parse(data.Value));
                            break;
                        case ParamType.INT:
                            separam = new SEParam(data.Index, Int32.Parse(data.Value));
                            break;
                        case ParamType.STRING:
                            separam = new SEParam(data.Index, data.Value);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception) { }
            }
            return separam;
        }

        #region Board Parameter Commissioning Test Table Methods

        /// <summary>
        /// Empties the table and then discards it, leaving the field null. After this,
        /// GetCommissioningTestParameter and the copy method return null.
        /// </summary>
        public void ClearCommissioningTestParametersTable()
        {
            if (_parameterCommissioningTestTable != null)
            {
                _parameterCommissioningTestTable.Clear();

                _parameterCommissioningTestTable = null;
            }
        }

        /// <summary>
        /// Inserts only a new index. An existing entry is left unchanged, which is why the update
        /// loop sends indices already present to SetCommissioningTestParameter instead.
        /// </summary>
        private void AddCommissioningTestParameter(ParamData data)
        {
            if (data != null)
            {
                if (!_parameterCommissioningTestTable.ContainsKey(data.Index))
                {
                    _parameterCommissioningTestTable.Add(data.Index, data);
                }
            }
        }

        /// <summary>
        /// Replaces an entry only if its index is already present. An index that was never read is
        /// ignored, not added.
        /// </summary>
        public void SetCommissioningTestParameter(ParamData data)
        {
            if (data != null)
            {
                if (_parameterCommissioningTestTable.ContainsKey(data.Index))
                {
                    _parameterCommissioningTestTable[data.Index] = data;
                }
            }
        }

        private void RemoveCommissioningTestParameter(ushort index)
        {
            if (_parameterCommissioningTestTable != null)
            {
                if (_parameterCommissioningTestTable.ContainsKey(index))
                {
                    _parameterCommissioningTestTable.Remove(index);
                }
            }
        }

        private bool DoesCommissioningTestParamExist(ushort index)
        {
            if (_parameterCommissioningTestTable != null && _parameterCommissioningTestTable.ContainsKey(index))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the stored object itself. It returns null when the table is missing or lacks the
        /// index.
        /// </summary>
        public ParamData GetCommissioningTestParameter(ushort index)
        {
            ParamData data = null;

            if (_parameterCommissioningTestTable != null && _parameterCommissioningTestTable.ContainsKey(index))
            {
                data = _parameterCommissioningTestTable[index];
            }

            return data;
        }

        /// <summary>
        /// Subclasses return the indices to read into the commissioning test table. The default
        /// null makes UpdateCommissioningTestParametersFromDevice return without reading or
        /// notifying.
        /// </summary>
        protected virtual ushort[] GetCommissioningTestParameterIndicesToGetFromDevice()
        {
            return null;
        }

        /// <summary>
        /// Builds a new dictionary whose values are new ParamData objects made from the stored
        /// ones, looping over a snapshot of the keys. It returns null when the table does not
        /// exist, and an empty dictionary when the table is empty.
        /// </summary>
        public Dictionary<ushort, ParamData> GetCommissioningTestParameterTableCopy()
        {
            Dictionary<ushort, ParamData> newTable = null;
            if (_parameterCommissioningTestTable != null)
            {
                newTable = new Dictionary<ushort, ParamData>();

                List<ushort> keys = _parameterCommissioningTestTable.Keys.ToList();
                foreach (ushort index in keys)
                {
                    ParamData data = new ParamData(_parameterCommissioningTestTable[index]);
                    newTable.Add(index, data);
                }
            }
            return newTable;
        }

        /// <summary>
        /// Reads each listed index from the device one at a time and stores it with metadata. The
        /// notifier gets ParamUpdateStarted with the full list, then ParamUpdateDataRetrieved after
        /// each success with a 1-based position (the third of ten reports 3 and 10),
        /// ParamUpdateError for a read that throws or returns null, and finally ParamUpdateEnded. A
        /// failed index is skipped and the loop continues.
        /// </summary>
        public void UpdateCommissioningTestParametersFromDevice(ISEParamUpdateNotifiable paramNotifier)
        {
            // Metadata comes from the grid info table, the same one UpdateGridParametersFromDevice
            // uses.
            Dictionary<ushort, ParamInfo> infoTable = GetGridParameterInfoTable();

            // Held in the field for the duration of the update and cleared on both normal return
            // paths.
            _paramNotifier = paramNotifier;

            ushort[] parameterIndicesToGet = GetCommissioningTestParameterIndicesToGetFromDevice();
            if (parameterIndicesToGet == null)
            {
                _paramNotifier = null;
                return;
            }

            if (_paramNotifier != null)
            {
                _paramNotifier.ParamUpdateStarted(parameterIndicesToGet, DeviceType);
            }

            int count = parameterIndicesToGet.Length;
            for (int i = 0; i < count; i++)
            {
                ushort paramToGet = parameterIndicesToGet[i];

                SEParam param = null;
                // Any exception from the read, including a timeout, a NACK or a version that is
                // too old, is caught here and becomes a per-index error report.
                try
                {
                    param = Command_Params_Get(paramToGet);
                    if (param == null)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    if (_paramNotifier != null)
                    {
                        _paramNotifier.ParamUpdateError(
                            string.Format("msgParamUpdateParamNotRetrieved", paramToGet), DeviceType);
                    }
                    continue;
                }

                // An index missing from the info table is still stored, with null info.
                ParamInfo info = (infoTable != null && infoTable.ContainsKey(paramToGet) ? infoTable[paramToGet] : null);

                ParamData data = new ParamData(paramToGet, param.ParameterType, param.GetParamAsString(), info);

                // Add ignores existing keys and Set ignores new ones, so this existence check
                // selects the call that takes effect.
                if (DoesCommissioningTestParamExist(paramToGet))
                {
                    SetCommissioningTestParameter(data);
                }
                else
                {
                    AddCommissioningTestParameter(data);
                }

                if (_paramNotifier != null)
                {
                    _paramNotifier.ParamUpdateDataRetrieved(paramToGet, i + 1, count, DeviceType);
                }
            }

            if (_paramNotifier != null)
            {
                _paramNotifier.ParamUpdateEnded(DeviceType);
            }
            _paramNotifier = null;
        }
        #endregion

        #region Board Parameter Grid Table Methods

        /// <summary>
        /// Clears and nulls the table the same way as the commissioning table. GetSEGridParameter
        /// then returns null for every index.
        /// </summary>
        public void ClearGridParametersTable()
        {
            if (_parameterGridTable != null)
            {
                _parameterGridTable.Clear();

                _parameterGridTable = null;
            }
        }

        /// <summary>
        /// Inserts only an index not yet in the grid table. It needs the table to exist.
        /// </summary>
        private void AddGridParameter(ParamData data)
        {
            if (data != null)
            {
                if (!_parameterGridTable.ContainsKey(data.Index))
                {
                    _parameterGridTable.Add(data.Index, data);
                }
            }
        }

        /// <summary>
        /// Overwrites an existing grid entry only, and silently ignores an index that was never
        /// read.
        /// </summary>
        public void SetGridParameter(ParamData data)
        {
            if (data != null)
            {
                if (_parameterGridTable.ContainsKey(data.Index))
                {
                    _parameterGridTable[data.Index] = data;
                }
            }
        }

        private void RemoveGridParameter(ushort index)
        {
            if (_parameterGridTable != null)
            {
                if (_parameterGridTable.ContainsKey(index))
                {
                    _parameterGridTable.Remove(index);
                }
            }
        }

        private bool DoesGridParamExist(ushort index)
        {
            if (_parameterGridTable != null && _parameterGridTable.ContainsKey(index))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The grid table also drives Command_Params_Get(ushort[]). Only indices found here are
        /// requested, and their stored Type sets the reply size estimate.
        /// </summary>
        public ParamData GetGridParameter(ushort index)
        {
            ParamData data = null;

            if (_parameterGridTable != null && _parameterGridTable.ContainsKey(index))
            {
                data = _parameterGridTable[index];
            }

            return data;
        }

        /// <summary>
        /// Returns null when the index was never read or when its stored text cannot be parsed for
        /// its type.
        /// </summary>
        public SEParam GetSEGridParameter(ushort index)
        {
            return ConvertParamDataToSEParam(GetGridParameter(index));
        }

        /// <summary>
        /// Subclasses build the map from index to metadata. GetGridParameterInfoTable calls this
        /// lazily and reuses a non-null result for the life of the object.
        /// </summary>
        protected virtual Dictionary<ushort, ParamInfo> BuildGridParameterInfoTable()
        {
            return null;
        }

        /// <summary>
        /// Chooses which indices to read for the given access level. Returning null makes
        /// UpdateGridParametersFromDevice return without any notification.
        /// </summary>
        protected virtual ushort[] GetGridParameterIndicesToGetFromDevice(int accessLevelIndex)
        {
            return null;
        }

        /// <summary>
        /// Same snapshot copy as the commissioning table. It returns null when the grid table does
        /// not exist.
        /// </summary>
        public Dictionary<ushort, ParamData> GetGridParameterTableCopy()
        {
            Dictionary<ushort, ParamData> newTable = null;
            if (_parameterGridTable != null)
            {
                newTable = new Dictionary<ushort, ParamData>();

                List<ushort> keys = _parameterGridTable.Keys.ToList();
                foreach (ushort index in keys)
                {
                    ParamData data = new ParamData(_parameterGridTable[index]);
                    newTable.Add(index, data);
                }
            }
            return newTable;
        }

        protected Dictionary<ushort, ParamInfo> GetGridParameterInfoTable()
        {
            if (_parameterInfoTable == null)
            {
                _parameterInfoTable = BuildGridParameterInfoTable();
            }
            return _parameterInfoTable;
        }

        /// <summary>
        /// Same flow as the commissioning update, but it fills the grid table with the list chosen
        /// by GetGridParameterIndicesToGetFromDevice for the access level. A failed read reports an
        /// error and is skipped. A successful read replaces or adds the entry and reports its
        /// 1-based position.
        /// </summary>
        public void UpdateGridParametersFromDevice(int accessLevelIndex, ISEParamUpdateNotifiable paramNotifier)
        {
            Dictionary<ushort, ParamInfo> infoTable = GetGridParameterInfoTable();

            _paramNotifier = paramNotifier;

            ushort[] parameterIndicesToGet = GetGridParameterIndicesToGetFromDevice(accessLevelIndex);
            if (parameterIndicesToGet == null)
            {
                _paramNotifier = null;
                return;
            }

            if (_paramNotifier != null)
            {
                _paramNotifier.ParamUpdateStarted(parameterIndicesToGet, DeviceType);
            }

            int count = parameterIndicesToGet.Length;
            for (int i = 0; i < count; i++)
            {
                ushort paramToGet = parameterIndicesToGet[i];

                SEParam param = null;
                try
                {
                    param = Command_Params_Get(paramToGet);
                    if (param == null)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    if (_paramNotifier != null)
                    {
                        _paramNotifier.ParamUpdateError(
                            string.Format("msgParamUpdateParamNotRetrieved", paramToGet), DeviceType);
                    }
                    continue;
                }

                ParamInfo info = (infoTable != null && infoTable.ContainsKey(paramToGet) ? infoTable[paramToGet] : null);

                ParamData data = new ParamData(paramToGet, param.ParameterType, param.GetParamAsString(), info);

                if (DoesGridParamExist(paramToGet))
                {
                    SetGridParameter(data);
                }
                else
                {
                    AddGridParameter(data);
                }

                if (_paramNotifier != null)
                {
                    _paramNotifier.ParamUpdateDataRetrieved(paramToGet, i + 1, count, DeviceType);
                }
            }

            if (_paramNotifier != null)
            {
                _paramNotifier.ParamUpdateEnded(DeviceType);
            }
            _paramNotifier = null;
        }
        #endregion

        #region Board Parameter Board Table Methods

        /// <summary>
        /// Clears and nulls the board table. UpdateBoardParametersFromDevice recreates the table if
        /// it finds it null.
        /// </summary>
        public void ClearBoardParametersTable()
        {
            if (_parameterBoardTable != null)
            {
                _parameterBoardTable.Clear();

                _parameterBoardTable = null;
            }
        }

        private void AddBoardParameter(ParamData data)
        {
            if (data != null)
            {
                if (!_parameterBoardTable.ContainsKey(data.Index))
                {
                    _parameterBoardTable.Add(data.Index, data);
                }
            }
        }

        public void SetBoardParameter(ParamData data)
        {
            if (data != null)
            {
                if (_parameterBoardTable.ContainsKey(data.Index))
                {
                    _parameterBoardTable[data.Index] = data;
                }
            }
        }

        private void RemoveBoardParameter(ushort index)
        {
            if (_parameterBoardTable != null)
            {
                if (_parameterBoardTable.ContainsKey(index))
                {
                    _parameterBoardTable.Remove(index);
                }
            }
        }

        private bool DoesBoardParamExist(ushort index)
        {
            if (_parameterBoardTable != null && _parameterBoardTable.ContainsKey(index))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns the stored object, or null if the table is missing or the index was not read.
        /// </summary>
        public ParamData GetBoardParameter(ushort index)
        {
            ParamData data = null;

            if (_parameterBoardTable != null && _parameterBoardTable.ContainsKey(index))
            {
                data = _parameterBoardTable[index];
            }

            return data;
        }

        /// <summary>
        /// Snapshot copy of the board table. It returns null after ClearBoardParametersTable until
        /// the next board update.
        /// </summary>
        public Dictionary<ushort, ParamData> GetBoardParameterTableCopy()
        {
            Dictionary<ushort, ParamData> newTable = null;
            if (_parameterBoardTable != null)
            {
                newTable = new Dictionary<ushort, ParamData>();

                List<ushort> keys = _parameterBoardTable.Keys.ToList();
                foreach (ushort index in keys)
                {
                    ParamData data = new ParamData(_parameterBoardTable[index]);
                    newTable.Add(index, data);
                }
            }
            return newTable;
        }


        /// <summary>
        /// Reads the inclusive range from..to into the board table, optionally with each
        /// parameter's name. From 10 to 14 gives 5 indices, 10 through 14. A to of from - 1 gives
        /// an empty run that still sends the start and end notifications. A smaller to makes the
        /// array size negative, which throws before any notification. Indices are cast to ushort,
        /// so 65536 becomes 0.
        /// </summary>
        public void UpdateBoardParametersFromDevice(ISEParamUpdateNotifiable paramNotifier, int from, int to, bool withNames)
        {
            // Unlike the other two update methods, this one recreates its table when a Clear call
            // has left it null.
            if (_parameterBoardTable == null)
            {
                _parameterBoardTable = new Dictionary<ushort, ParamData>();
            }

            _paramNotifier = paramNotifier;

            int count = (to - from) + 1;
            ushort[] parameterIndicesToGet = new ushort[count];

            int j = 0;
            for (int i = from; i <= to; i++)
            {
                parameterIndicesToGet[j] = (ushort) i;
                j++;
            }

            if (_paramNotifier != null)
            {
                _paramNotifier.ParamUpdateStarted(parameterIndicesToGet, DeviceType);
            }

            int count2 = parameterIndicesToGet.Length;
            for (int i2 = 0; i2 < count2; i2++)
            {
                ushort paramToGet = parameterIndicesToGet[i2];

                SEParam param = null;
                string paramName = null;
                try
                {
                    param = Command_Params_Get(paramToGet);
                    // The name is requested before the null check on the value. A failing name
                    // request therefore sends the parameter down the error path even when its
                    // value was read.
                    if (withNames)
                    {
                         paramName = Command_Params_Get_Name(paramToGet);
                    }

                    if (param == null)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    if (_paramNotifier != null)
                    {
                        _paramNotifier.ParamUpdateError(
                            string.Format("msgParamUpdateParamNotRetrieved", paramToGet), DeviceType);
                    }
                    continue;
                }

                ParamInfo info = null;
                // A name is kept only when it is non-empty, as the NameKey of a new ParamInfo.
                // Otherwise the entry is stored with null info.
                if (!string.IsNullOrEmpty(paramName))
                {
                    info = new ParamInfo();
                    info.NameKey = paramName;
                }

                ParamData data = new ParamData(paramToGet, param.ParameterType, param.GetParamAsString(), info);

                if (DoesBoardParamExist(paramToGet))
                {
                    SetBoardParameter(data);
                }
                else
                {
                    AddBoardParameter(data);
                }

                if (_paramNotifier != null)
                {
                    _paramNotifier.ParamUpdateDataRetrieved(paramToGet, i2 + 1, count2, DeviceType);
                }
            }
            
            if (_paramNotifier != null)
            {
                _paramNotifier.ParamUpdateEnded(DeviceType);
            }
            _paramNotifier = null;
        }
        #endregion



        /// <summary>
        /// Every call takes the next running ID, even if the packet is never sent. Payload items
        /// are passed to Append in list order, so the list order is the wire order, and callers
        /// cast values such as (UInt32)0 to choose the type Append receives. FlushData runs only
        /// when there is a payload.
        /// </summary>
        protected Packet BuildCommand(ushort opCode, List<object> data)
        {
            Packet command = Packet.GetNewPacket((PacketVersion)VERSION_COMMAND, DeviceMaxDataLength);
            command.OpCode = opCode;
            command.Source = GetSourceID();
            command.Destination = Address;
            command.ID = GetNextID();

            if (data != null)
            {
                int count = data.Count;
                for (int i = 0; i < count; i++)
                {
                    command.Append(data[i]);
                }
                command.FlushData();
            }

            return command;
        }

        /// <summary>
        /// Sends the command until a reply arrives, up to retries times, and records the send time
        /// after each attempt. Broadcasts and commands expecting OPCode.NONE are sent once and may
        /// return null. Otherwise, no reply after all attempts throws TimeoutException. With
        /// retries 0 nothing is sent: a waiting command throws the timeout and a non-waiting one
        /// returns null.
        /// </summary>
        protected Packet Transcieve(Packet command, ushort expectedResponse, uint timeout, uint retries)
        {
            // The expected reply opcode travels on the packet itself into SendReceive.
            command.ExpectedOpCode = expectedResponse;
            Packet response = null;

            // Check if command is a broadcast or expectedResponse is none
            bool dontWaitForAck = ((command.Destination == DEFAULT_BROADCAST_ADDRESS) || (expectedResponse == OPCode.NONE));

            for (int i = 0; i < retries; i++)
            {
                response = _commManager.SendReceive(command, timeout, dontWaitForAck);
                // The time is stored after each attempt, so LastCommandSendInterval measures from
                // the return of the latest SendReceive call.
                _lastCommandSendTimeInMiliSec = Environment.TickCount;

                if (response != null || dontWaitForAck)
                {
                    break;
                }
            }

            // This runs only after the loop, so every retry is used before the timeout is raised.
            if ((response == null) && !dontWaitForAck)
            {
                throw new TimeoutException("No response was recieved");
            }

            // A NACK is not retried. The first NACK reply ends the loop and is turned into
            // SEExceptionCommandNackReceived, while any other reply is returned unchanged.
            if ((response != null) && (response.OpCode == OPCode.SERVICE_REGULAR_NACK))
            {
                throw new SEExceptionCommandNackReceived();
            }
            
            return response;
        }

        /// <summary>
        /// Fire-and-forget send: SendReceive is told not to wait for an acknowledgement. A throwing
        /// attempt is retried, and the first attempt that returns normally ends the loop. It never
        /// throws; if every attempt fails, retries is 0, or the CommManager was disposed, the
        /// command is dropped silently.
        /// </summary>
        protected void Transmit(Packet command, uint timeOut, uint retries)
        {
            if (_commManager == null)
            {
                return;
            }

            for (int i = 0; i < retries; i++)
            {
                try
                {
                    _commManager.SendReceive(command, timeOut, true);
                   _lastCommandSendTimeInMiliSec = Environment.TickCount;
                }
                catch (Exception)
                {
                    continue;
                }
                break;
            }

            return;
        }



        #region Device Commands - ISECommCommandable Implementation


        /// <summary>
        /// Requests one parameter and decodes the reply as a 32-bit value followed by a 16-bit
        /// type, plus text when the reply is longer than those 6 bytes. FLOAT and INT reinterpret
        /// the 32-bit value through the Utils conversions. STRING takes the trailing text, or null
        /// if none was sent. An unknown type code returns null, which the update loops treat as a
        /// failed read.
        /// </summary>
        public SEParam Command_Params_Get(ushort index)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM, data);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_GET,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            SEParam param = null;
            if (response != null)
            {
                UInt32 uintData = response.RetrieveUInt32();
                Int16 typeData = response.RetrieveInt16();

                string strData = response.Length > 6 ? response.RetrieveString() : null;

                switch ((ParamType)typeData)
                {
                    case ParamType.UINT32:
                        param = new SEParam(index, uintData); 
                        break;

                    case ParamType.FLOAT:
                        param = new SEParam(index, Utils.ConvertUInt32ToFloat(uintData));
                        break;

                    case ParamType.INT:
                        param = new SEParam(index, Utils.ConvertUInt32ToInt32(uintData));
                        break;

                    case ParamType.STRING:
                        param = new SEParam(index, strData);
                        break;
                }
            }

            return param;
        }

        /// <summary>
        /// Reads many parameters with as few REQ_PARAM packets as it can. Each request carries
        /// indices taken in array order, but only those already in the grid table; the rest are
        /// never requested. The result holds only entries that decoded, in request order, so it can
        /// be shorter than indices. An empty array gives an empty result without sending anything.
        /// </summary>
        public SEParam[] Command_Params_Get(ushort[] indices)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            SEParam[] paramResult = null;
            List<SEParam> paramsGot = new List<SEParam>();

            int count = indices.Length;

            // go thro each parameter in the packet till they are all done
            int num = 0;
            bool lastParam = false;
            while (num < count)
            {
                // prepare a packet of parameters to request
                List<object> data = new List<object>();
                List<ParamType> dataTypes = new List<ParamType>();

                // Estimate per index: 2 bytes for the index plus 6 for value and type, plus 41
                // more for a string (40 characters and a terminator). With DeviceMaxDataLength 100
                // and types UINT32, UINT32, STRING, UINT32, STRING, the running total is 8, 16,
                // 65, 73, 122, so the fifth index closes the first packet.
                uint approxResponseLength = 0;
                int numPacketSelectableParameters = num;

                if (!lastParam)
                {
                    // prepare a packet of parameters to request
                    for (numPacketSelectableParameters = num; numPacketSelectableParameters < count; numPacketSelectableParameters++)
                    {
                        // Becomes true on reaching the final array position, whether or not that
                        // index is in the grid table.
                        lastParam = (numPacketSelectableParameters == (count - 1));
                        ushort index = indices[numPacketSelectableParameters];

                        ParamData parameter = GetGridParameter(index);
                        if (parameter != null)
                        {
                            ParamType type = (ParamType)parameter.Type;

                            const uint indexSize = 2;
                            const uint smallestParamSize = 4 + 2;          // All params have 2 bytes as type and 4 bytes as value
                            const uint maxStringSize = 40;                 // Max string is 40 chars
                            const uint terminatingStringByteSize = 1;      // The string is terminated with a NULL char

                            approxResponseLength += indexSize;
                            approxResponseLength += smallestParamSize;

                            if (type == ParamType.STRING)
                            {
                                approxResponseLength += maxStringSize;
                                approxResponseLength += terminatingStringByteSize;
                            }

                            data.Add(index);
                            dataTypes.Add(type);

                            // The index that crossed the limit is already in data, so it goes out
                            // in this packet and the next scan starts after it.
                            if (approxResponseLength >= DeviceMaxDataLength)
                            {
                                break;
                            }
                        }
                    }
                }

                // Reached only when a scan ran to the end without finding any grid-table index, so
                // no empty request is sent.
                if (lastParam  && (approxResponseLength == 0))
                {
                    break;
                }

                // move the pointer to the next response, before the arrays of response are cleared.
                num = numPacketSelectableParameters + 1;

                // build the request packet for parameters and send the packet to the device
                Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM, data);
                // When the scan ran to the end without a break, numPacketSelectableParameters
                // equals count, so num becomes count + 1 and the outer loop ends after this
                // packet. After a break, num points just past the index that closed the packet.
                Packet responsePacket = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_GET, DeviceDefaultTimeout, DeviceDefaultRetries);

                // parse response
                if (responsePacket != null)
                {
                    // build response parameter objects based on the response data
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Replies are decoded in the order the indices were requested, reading
                        // value, type and, for strings only, text. An item that fails to decode is
                        // dropped and decoding moves on to the next requested index.
                        try
                        {
                            ushort paramIndex = (ushort) data[i];
                            UInt32 uintData = responsePacket.RetrieveUInt32();
                            ParamType paramType = (ParamType) responsePacket.RetrieveInt16();

                            string strData = (paramType == ParamType.STRING ? responsePacket.RetrieveString() : null);

                            switch (paramType)
                            {
                                case ParamType.UINT32:
                                    paramsGot.Add(new SEParam(paramIndex, uintData));
                                    break;

                                case ParamType.FLOAT:
                                    paramsGot.Add(new SEParam(paramIndex, Utils.ConvertUInt32ToFloat(uintData)));
                                    break;

                                case ParamType.INT:
                                    paramsGot.Add(new SEParam(paramIndex, Utils.ConvertUInt32ToInt32(uintData)));
                                    break;

                                case ParamType.STRING:
                                    paramsGot.Add(new SEParam(paramIndex, strData));
                                    break;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }

            paramResult = paramsGot.ToArray();

            return paramResult;
        }

        /// <summary>
        /// Returns only the 32-bit value field of the reply, with no FLOAT or INT conversion and no
        /// type check. It returns 0 when no reply object comes back.
        /// </summary>
        public UInt32 Command_Params_Get_Basic_Decimal(ushort index)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM, data);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_GET,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            UInt32 retVal = 0;
            if (response != null)
            {
                retVal = response.RetrieveUInt32();
            }
            return retVal;
        }

        /// <summary>
        /// Reads and discards the value and type fields to reach the text. It returns an empty
        /// string, not null, when the reply has nothing beyond those 6 bytes.
        /// </summary>
        public string Command_Params_Get_Basic_String(ushort index)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM, data);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_GET,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            string retVal = "";
            if (response != null)
            {
                UInt32 uintData = response.RetrieveUInt32();
                Int16 typeData = response.RetrieveInt16();

                retVal = (response.Length > 6 ? response.RetrieveString() : "");
            }
            return retVal;
        }

        /// <summary>
        /// The count is read as a 16-bit field, so it ranges from 0 to 65535. The replacement save
        /// and load use it as the number of indices counted from 0.
        /// </summary>
        public int Command_Params_Get_Count() 
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM_COUNT, null);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_COUNT,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            int retVal = 0;
            if (response != null)
            {
                retVal = response.RetrieveUInt16();
            }
            return retVal; 
        }

        /// <summary>
        /// Returns the name text from RSP_PARAM_NAME. UpdateBoardParametersFromDevice calls this
        /// when names are requested.
        /// </summary>
        public string Command_Params_Get_Name(ushort index)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM_NAME, data);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_NAME,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            string retVal = "";
            if (response != null)
            {
                retVal = response.RetrieveString();
            }
            return retVal;
        }

        /// <summary>
        /// After the 16-bit type, the reply holds three values. They are read as singles for FLOAT
        /// and as 32-bit integers for every other type, and passed to SEParamInfo in reply order.
        /// </summary>
        public SEParamInfo Command_Params_Get_Info(ushort index)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.REQ_PARAM_INFO, data);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.RSP_PARAM_INFO,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            Int16 type = response.RetrieveInt16();
            SEParamInfo retParam = null;
            switch ((ParamType)type)
            {
                case ParamType.FLOAT:
                    retParam = new SEParamInfo(index, type, (Object)response.RetrieveSingle(), (Object)response.RetrieveSingle(), (Object)response.RetrieveSingle());
                    break;

                default:
                    retParam = new SEParamInfo(index, type, (Object)response.RetrieveInt32(), (Object)response.RetrieveInt32(), (Object)response.RetrieveInt32());
                    break;
            }
            return retParam;
        }

        /// <summary>
        /// Sends the index, the 32-bit value and, when ValueString is not null, the text. The
        /// packet is built before any stop, so it carries an earlier ID than the stop command sent
        /// ahead of it. With waitForAck it needs an ACK_PARAM reply; without, it is transmitted
        /// unchecked. withSave selects SET_PARAM_SAVE and then resets the device.
        /// </summary>
        public void Command_Params_Set(SEParam param, bool withSave, bool waitForAck)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            if (param == null)
            {
                throw new NullReferenceException("Parameter data to set is null!");
            }

            List<object> data = new List<object>();
            data.Add(param.Index);
            data.Add(param.ValueUInt32);

            if (param.ValueString != null)
            {
                data.Add(param.ValueString);
            }

            ProtocolParametersCommands commandType = withSave ? 
                ProtocolParametersCommands.SET_PARAM_SAVE : ProtocolParametersCommands.SET_PARAM_NOSAVE;
            Packet command = BuildCommand((ushort)commandType, data);

            // Subclasses decide whether parameter writes need the device stopped first. The stop
            // itself needs an ACK and throws if none comes.
            bool stopForSetNeeded = ShouldSetParamRequireStop();
            if (stopForSetNeeded)
            {
                Command_Device_Stop();
            }

            if (waitForAck)
            {
                Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.ACK_PARAM,
                    DeviceDefaultTimeout, DeviceDefaultRetries);
                if (response == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
            else
            {
                Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
            }

            // The reset has no delay payload and goes through Transmit, so this method returns
            // without confirming the restart.
            if (withSave)
            {
                Command_Device_Reset(false);
            }
        }

        /// <summary>
        /// Numeric write with no stop or reset around it: only the index and value are sent, and
        /// withSave just selects SET_PARAM_SAVE. The replacement restore uses this form with
        /// withSave false and then calls Command_Params_Save once at the end.
        /// </summary>
        public void Command_Params_Set_Basic_Decimal(ushort index, UInt32 value, bool withSave, bool waitForAck)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);
            data.Add(value);

            ProtocolParametersCommands commandType = withSave ? 
                ProtocolParametersCommands.SET_PARAM_SAVE : ProtocolParametersCommands.SET_PARAM_NOSAVE;
            Packet command = BuildCommand((ushort)commandType, data);

            if (waitForAck)
            {
                Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.ACK_PARAM,
                    DeviceDefaultTimeout, DeviceDefaultRetries);
                if (response == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
            else 
            {
                Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
            }
        }

        /// <summary>
        /// String write. A zero 32-bit value fills the value slot ahead of the text, matching the
        /// layout Command_Params_Set uses when ValueString is set.
        /// </summary>
        public void Command_Params_Set_Basic_String(ushort index, string value, bool withSave, bool waitForAck)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(index);
            data.Add((UInt32) 0);
            data.Add(value);

            ProtocolParametersCommands commandType = withSave ? 
                ProtocolParametersCommands.SET_PARAM_SAVE : ProtocolParametersCommands.SET_PARAM_NOSAVE;
            Packet command = BuildCommand((ushort)commandType, data);

            if (waitForAck)
            {
                Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.ACK_PARAM,
                    DeviceDefaultTimeout, DeviceDefaultRetries);
                if (response == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
            else 
            {
                Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
            }
        }

        /// <summary>
        /// Requires an ACK_PARAM reply. Unlike Command_Params_Save, no reset follows.
        /// </summary>
        public void Command_Params_Reset()
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.PARAM_RESET, null);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.ACK_PARAM,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            if (response == null)
            {
                throw new SEExceptionCommandAckNotReceived();
            }
        }

        /// <summary>
        /// Two acknowledged exchanges must both succeed: the save itself, then a reset that carries
        /// DeviceResetDelay.
        /// </summary>
        public void Command_Params_Save()
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_PARAMS)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PARAMS, DeviceType);
            }

            Packet command = BuildCommand((ushort)ProtocolParametersCommands.SAVE_PARAM, null);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.ACK_PARAM,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            if (response == null)
            {
                throw new SEExceptionCommandAckNotReceived();
            }

            // Reset to complete save
            Command_Device_Reset(true);
        }

        /// <summary>
        /// Gated by the subclass's minimum version for replacement load, not the parameter minimum.
        /// The three version numbers are sent as 16-bit values; ConfigureParameters passes the
        /// version stored in the BRD file.
        /// </summary>
        public void Command_Params_SmartLoad(ushort major, ushort minor, ushort build)
        {
            SWVersion minimumSWVersion = GetDeviceReplacerMinimumVersionForLoad();
            if (DeviceSWVersion < minimumSWVersion)
            {
                throw new SEExceptionCommandNotSupportedException(minimumSWVersion, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(major);
            data.Add(minor);
            data.Add(build);

            Packet command = BuildCommand((ushort)ProtocolParam2Commands.PROT_CMD_PARAMS_SMART_LOAD_PARAMS, data);
            Packet response = Transcieve(command, (ushort)ProtocolParametersCommands.ACK_PARAM,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            if (response == null)
            {
                throw new SEExceptionCommandAckNotReceived();
            }
        }

        /// <summary>
        /// With withDelayForAck, the reset carries DeviceResetDelay and must be acknowledged with
        /// PROT_RESP_ACK. Without it, a bare reset is transmitted and no reply is expected.
        /// </summary>
        public void Command_Device_Reset(bool withDelayForAck)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_MISC)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_MISC, DeviceType);
            }

            List<object> data = null;
            
            if (withDelayForAck)
            {
                data = new List<object>();
                data.Add(DeviceResetDelay);
            }

            Packet command = BuildCommand((ushort)ProtocolMiscCommands.PROT_CMD_MISC_RESET, data);
            
            if (withDelayForAck)
            {
                Packet response = Transcieve(command, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK,
                    DeviceDefaultTimeout, DeviceDefaultRetries);
                if (response == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
            else
            {
                Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
            }
        }

        /// <summary>
        /// Same as the bool form, but with the delay given directly. A delay of 0 sends a bare
        /// reset through Transmit; any positive value is sent as payload and needs an ACK.
        /// </summary>
        public void Command_Device_Reset(uint resetDelay)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_MISC)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_MISC, DeviceType);
            }

            List<object> data = null;

            if (resetDelay > 0)
            {
                data = new List<object>();
                data.Add(resetDelay);
            }

            Packet command = BuildCommand((ushort)ProtocolMiscCommands.PROT_CMD_MISC_RESET, data);

            if (resetDelay > 0)
            {
                Packet response = Transcieve(command, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK,
                    DeviceDefaultTimeout, DeviceDefaultRetries);
                if (response == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
            else
            {
                Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
            }
        }

        /// <summary>
        /// Virtual, so subclasses can replace it. This version needs a PROT_RESP_ACK reply and
        /// throws if none comes.
        /// </summary>
        public virtual void Command_Device_Stop()
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_MISC)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_MISC, DeviceType);
            }

            Packet command = BuildCommand((ushort)ProtocolMiscCommands.PROT_CMD_MISC_STOP, null);
            Packet response = Transcieve(command, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK,
                DeviceDefaultTimeout, DeviceDefaultRetries);
            if (response == null)
            {
                throw new SEExceptionCommandAckNotReceived();
            }
        }

        /// <summary>
        /// The constructor calls this when autoFill is set.
        /// </summary>
        public abstract SWVersion Command_Device_Version();

        public SWVersion GetDeviceVersion()
        {
            return DeviceSWVersion;
        }

        public abstract bool GetIsOkByMinimumDeviceSWVersion();

        public abstract string GetSWVersionString(SWVersion version);

        public abstract bool ShouldSetParamRequireStop();

        public void SetDefaultTimeout(uint defaultTimeout)
        {
            _deviceDefaultTimeout = defaultTimeout;
        }

        public uint GetDefaultTimeout()
        {
            return _deviceDefaultTimeout;
        }

        public void SetDefaultRetries(uint defaultRetries)
        {
            _deviceDefaultRetries = defaultRetries;
        }

        public uint GetDefaultRetries()
        {
            return _deviceDefaultRetries;
        }

        /// <summary>
        /// Seeds the packet ID sequence. After SetNextID(7), the next three packets built carry 7,
        /// 8 and 9.
        /// </summary>
        public void SetNextID(ushort nextID)
        {
            _runningID = nextID;
        }

        /// <summary>
        /// Post-increment: returns the current ID and then advances the stored one.
        /// </summary>
        public ushort GetNextID()
        {
            return _runningID++;
        }

        public void SetSourceID(uint sourceID)
        {
            _sourceID = sourceID;
        }

        public uint GetSourceID()
        {
            return _sourceID;
        }

        /// <summary>
        /// Reads the flag parameter the subclass names and treats exactly 1 as replaceable, so a
        /// value of 2 or a null read gives false. An index of 0 means the subclass has no flag; it
        /// also gives false, without contacting the device.
        /// </summary>
        public bool Command_BoardReplacement_IsBoardReplacable()
        {
            SWVersion minimumSWVersion = GetDeviceReplacerMinimumVersionForLoad();
            if (DeviceSWVersion < minimumSWVersion)
            {
                throw new SEExceptionCommandNotSupportedException(minimumSWVersion, DeviceType);
            }
            bool isReplacable = false;

            ushort paramIndex = GetDeviceParamToCheckForBoardReplacementCompatability();
            if (paramIndex == 0)
            {    
                return isReplacable;
            }
            
            SEParam getParam = Command_Params_Get(paramIndex);
            isReplacable = (getParam != null && getParam.ValueUInt32 == 1);

            return isReplacable;
        }

        /// <summary>
        /// Read-modify-write of the same flag; if the read returns null, a new zero-valued param is
        /// used instead. The write saves, so Command_Params_Set may stop the device and then resets
        /// it. The method then polls for up to two minutes until the device answers. An index of 0
        /// returns at once.
        /// </summary>
        public void Command_BoardReplacement_SetBoardReplacable(bool isReplacable)
        {
            SWVersion minimumSWVersion = GetDeviceReplacerMinimumVersionForLoad();
            if (DeviceSWVersion < minimumSWVersion)
            {
                throw new SEExceptionCommandNotSupportedException(minimumSWVersion, DeviceType);
            }

            ushort paramIndex = GetDeviceParamToCheckForBoardReplacementCompatability();
            if (paramIndex == 0)
            {
                return;
            }

            SEParam getParam = Command_Params_Get(paramIndex);
            if (getParam == null)
            {
                getParam = new SEParam(paramIndex, (UInt32)0);
            }
            getParam.ValueUInt32 = (UInt32)(isReplacable ? 1 : 0);
            Command_Params_Set(getParam, true, true);

            // Wait for device to communicate to make sure the board is properly initialized
            WaitForDeviceToCommunicate();
        }

        /// <summary>
        /// Asks which indices must not be restored, starting at paramOffset and capped at
        /// maxParams. The reply holds the number returned, the total, then that many 16-bit
        /// indices. Only this one reply is read, so indices beyond the first batch are not fetched.
        /// </summary>
        public SEBoardReplacementCommandsNotToSetResponse Command_BoardReplacement_GetBoardReplacementParamsNotToRestore(short paramOffset, ushort maxParams)
        {
            SWVersion minimumSWVersion = GetDeviceReplacerMinimumVersionForLoad();
            if (DeviceSWVersion < minimumSWVersion)
            {
                throw new SEExceptionCommandNotSupportedException(minimumSWVersion, DeviceType);
            }

            SEBoardReplacementCommandsNotToSetResponse response = null;

            List<object> data = new List<object>();
            data.Add(paramOffset);
            data.Add(maxParams);    // Param size is limited by SDND protocol to 1024 bytes per packet max, which is slightly more than the device's can handle.
                                    // The device stops writing how many params are written in the return if we exceed the space they reserved on stack.


            Packet command = BuildCommand((ushort)ProtocolParam2Commands.PROT_CMD_PARAMS_IGNORE_PARAMS_LIST, data);
            Packet result = Transcieve(command, (ushort)ProtocolParam2Responses.PROT_RESP_PARAMS_IGNORE_PARAMS_LIST,
                DeviceDefaultTimeout, DeviceDefaultRetries);

            if (result != null)
            {
                response = new SEBoardReplacementCommandsNotToSetResponse();
                response.NumberOfcommandsRetrieved = result.RetrieveUInt16();
                response.NumberOfcommandsTotal = result.RetrieveUInt16();

                for (int i = 0; i < response.NumberOfcommandsRetrieved; i++)
                {
                    ushort paramIndex = result.RetrieveUInt16();
                    response.ParameterIndicesNotToSet.Add(paramIndex);
                }
            }
            return response;
        }

        #endregion

        public void WaitForDeviceToCommunicate()
        {
            WaitForDeviceToCommunicate(WAIT_FOR_DEVICE_TO_COMMUNICATE_TIMEOUT_IN_MS);
        }

        /// <summary>
        /// Polls parameter 0 until a read succeeds or the window has passed, sleeping 500 ms after
        /// each failure and swallowing every error. It returns nothing, so a device that never
        /// answers shows up only at the next command. A negative window skips polling; a window of
        /// 0 still makes one attempt, because the loop tests the time only afterwards.
        /// </summary>
        public void WaitForDeviceToCommunicate(int miliseconds)
        {
            SEParam param = null;
            if (miliseconds >= 0)
            {
                int timerStart = Environment.TickCount;
                do
                {
                    // Try to communicate with device
                    try
                    {
                        // This read only checks that the device answers; the value is not used.
                        param = Command_Params_Get(0);
                    }
                    catch (Exception) { }

                    if (param != null)
                    {
                        break;
                    }

                    // if succesfull, break, else sleep and try again when device is ready for communication
                    try
                    {
                        Thread.Sleep(THREAD_SLEEP_FOR_WAIT_FOR_DEV_TO_COMM);
                    }
                    catch (Exception) { }

                } while (Math.Abs(Environment.TickCount - timerStart) < miliseconds);
            }
        }

        /// <summary>
        /// Writes progBytes bytes of progData to the device in chunks of at most
        /// DeviceMaxDataLength - 8 bytes, starting from startOffset in the source. The notifier
        /// sees state 50 before the copy, a percentage per chunk, then states 60 and 70 around the
        /// finish command.
        /// </summary>
        public void DoUpgrade(int startOffset, byte[] progData, int progBytes, int progOffset, uint checksum, int bank, IMimeTroNotifiable notifier)
        {
            int offset = progOffset;
            uint finalChecksum = checksum;

            // BANK_NONE writes at offset 0 and keeps checksum. BANK_TEMP_1 writes at 0 with a zero
            // final checksum. BANK_PERMANENT keeps checksum and uses bank × 65536. Any other bank
            // uses bank × 65536 with a zero checksum, so bank 2 starts at 131072.
            switch (bank)
            {
                case BANK_NONE:
                    offset = 0;
                    finalChecksum = checksum;
                    break;

                case BANK_PERMANENT:
                    offset = (bank * 65536);
                    finalChecksum = checksum;
                    break;

                case BANK_TEMP_1:
                    offset = 0;
                    finalChecksum = 0;
                    break;

                default:
                    offset = (bank * 65536);
                    finalChecksum = 0;
                    break;
            }
            

            // bank to be over-written
            ushort destinationBank = (ushort)bank;

            if (notifier != null)
            {
                notifier.NotifyUpdateState("msgUpgradeCopyDataStart", null, 50, true);
            }

            // Only a copy starting at 0 sends the start command; a non-zero startOffset continues
            // writing without it. destinationBank is bank cast to 16 bits, so BANK_NONE (-1) is
            // sent as 65535.
            if (startOffset == 0)
            {
                Command_Upgrade_Start(destinationBank);
            }

            if (notifier != null)
            {
                notifier.NotifyStartDataCopy();
            }

            int i = startOffset;
            if (notifier != null)
            {
                notifier.NotifyUpdateDataCopyState("msgUpgradeCopyDataProgress", null, 0, true);
            }
            // With DeviceMaxDataLength 256, each chunk holds up to 248 bytes. So 1000 bytes go out
            // as 248, 248, 248, 248 and 8 at offset + 0, 248, 496, 744 and 992. The percentage is
            // taken before i advances, so these chunks report 0, 24, 49, 74 and 99. When progBytes
            // is 0 nothing is written.
            while (i < progBytes)
            {
                // send step
                int writeSize = (int)Math.Min((progBytes - i), (DeviceMaxDataLength - 8));  // 8 bytes of overhead
                Command_Upgrade_Write(progData, i, (uint)(offset + i), writeSize);

                // percentage update notify
                int percentage = (int)(((double)i / (double)progBytes) * 100);
                if (notifier != null)
                {
                    notifier.NotifyUpdateDataCopyState("msgUpgradeCopyDataProgress", null, percentage, true);
                }
               
                // increment
                i += writeSize;
            }
            if (notifier != null)
            {
                notifier.NotifyEndDataCopy(null);
            }


            if (notifier != null)
            {
                notifier.NotifyUpdateState("msgUpgradeCopyDataDoneStart", null, 60, true);
            }
            // The finish command carries the bank's final checksum and is transmitted without
            // waiting for a reply.
            Command_Upgrade_Finish(finalChecksum);

            if (notifier != null)
            {
                notifier.NotifyUpdateState("msgUpgradeCopyDataDoneFinish", null, 70, true);
            }
      }

        /// <summary>
        /// Uses its own 25000 ms timeout and 3 retries instead of the device defaults. The reply is
        /// checked only for timeout and NACK by Transcieve.
        /// </summary>
        public void Command_Upgrade_Start(ushort bank)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_UPGRADE)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_UPGRADE, DeviceType);
            }

            List<object> data = new List<object>();
            data.Add(bank);
            Packet command = BuildCommand((ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_START, data);

            // Timeout is long here for 384k. otherwise this ack frame is dropped. the timeout period is quite though
            // for a reason - when erasing the space in flash the cpu is doing too much - forget of anything else - quite sad.
            Transcieve(command, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK, 25000, 3);
        }

        /// <summary>
        /// Copies size bytes from dataOffset in the source array into a new array. It sends them
        /// after the device offset and the length, both as 32-bit values. Each chunk must be
        /// acknowledged, or Transcieve throws.
        /// </summary>
        public void Command_Upgrade_Write(byte[] data, int dataOffset, uint offset, int size)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_UPGRADE)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_UPGRADE, DeviceType);
            }

            List<object> args = new List<object>();
            args.Add(offset);
            args.Add((uint) size);
            var dataSize = new byte[size];
            Array.Copy(data, dataOffset, dataSize, 0, size);
            args.Add(dataSize);

            Packet command = BuildCommand((ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_WRITE, args);
            Transcieve(command, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK, DeviceDefaultTimeout, DeviceDefaultRetries);
        }

        /// <summary>
        /// Copies the first size bytes of the reply's data into a new array. It returns null only
        /// when no reply object comes back.
        /// </summary>
        public byte[] Command_Upgrade_Read_Data(int offset, int size)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_UPGRADE)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_UPGRADE, DeviceType);
            }

            byte[] retData = null;
            List<object> args = new List<object>();
            args.Add(offset);
            args.Add(size);

            Packet command = BuildCommand((ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_READ_DATA, args);
            Packet response = Transcieve(command, (ushort)ProtocolUpgradeResponses.PROT_RESP_UPGRADE_DATA, DeviceDefaultTimeout, DeviceDefaultRetries);
            if (response != null)
            {
                retData = new byte[size];
                Array.Copy(response.Data, retData, size);
            }

            return retData;
        }

        /// <summary>
        /// Reads the 32-bit size field of the PROT_RESP_UPGRADE_SIZE reply, or returns 0 when no
        /// reply object comes back.
        /// </summary>
        public UInt32 Command_Upgrade_Read_Size()
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_UPGRADE)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_UPGRADE, DeviceType);
            }

            uint retVal = 0;

            Packet command = BuildCommand((ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_READ_SIZE, null);
            Packet response = Transcieve(command, (ushort)ProtocolUpgradeResponses.PROT_RESP_UPGRADE_SIZE, DeviceDefaultTimeout, DeviceDefaultRetries);
            if (response != null)
            {
                retVal = response.RetrieveUInt32();
            }

            return retVal;
        }

        /// <summary>
        /// Sent through Transmit, so a failed finish is never reported to the caller.
        /// </summary>
        public void Command_Upgrade_Finish(uint checksum)
        {
            if (DeviceSWVersion < MINIMUM_SWVERSION_FOR_UPGRADE)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_UPGRADE, DeviceType);
            }

            List<object> args = new List<object>();
            args.Add(checksum);

            Packet command = BuildCommand((ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_FINISH, args);
            Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
       }

        /********************************************* Board Replacement ****************************************************/

        public abstract SWVersion GetDeviceReplacerMinimumVersionForSave();

        /// <summary>
        /// Besides checking BRD loading, this minimum also gates smart load and the
        /// replaceable-flag commands.
        /// </summary>
        public abstract SWVersion GetDeviceReplacerMinimumVersionForLoad();

        /// <summary>
        /// Compared with the save and load minimums and with the version stored in a BRD file. The
        /// default is DeviceSWVersion.
        /// </summary>
        public virtual SWVersion GetDeviceReplacerVersion()
        {
            return DeviceSWVersion;
        }

        /// <summary>
        /// Index of the replaceable flag parameter. A value of 0 tells the flag commands that the
        /// device has none.
        /// </summary>
        public abstract ushort GetDeviceParamToCheckForBoardReplacementCompatability();


        public virtual ushort GetDeviceParamToStorePortiaIDForBoardReplacement()
        {
            return 0;
        }

        /// <summary>
        /// The default returns the DSP board's address and reads nothing from commBoard.
        /// </summary>
        public virtual uint GetBoardParamIDForFileLoad(SEPortia commBoard, SEDSP dspBoard)
        {
            return dspBoard.Address;
        }

        #region Board Replacer Update Notifiers

        /// <summary>
        /// Each helper raises its event only when a handler is attached, so replacement code can
        /// call them unconditionally.
        /// </summary>
        protected void UpdateBoardReplacementLog(string message)
        {
            if (OnBoardReplacementLogReported != null)
            {
                OnBoardReplacementLogReported(message);
            }
        }

        protected void UpdateBoardReplacementPortiaIDUpdated(UInt32 newId)
        {
            if (OnBoardReplacementPortiaIDChanged != null)
            {
                OnBoardReplacementPortiaIDChanged(newId);
            }
        }


        protected void UpdateParamSavedStart()
        {
            if (OnBoardReplacementParamSavedStart != null)
            {
                OnBoardReplacementParamSavedStart();
            }
        }

        /// <summary>
        /// Forwards the index and total unchanged. The save loop passes the 0-based loop index, so
        /// the last of 250 parameters reports 249 of 250.
        /// </summary>
        protected void UpdateParamSavedUpdate(ushort index, ushort countTotal)
        {
            if (OnBoardReplacementParamSavedUpdate != null)
            {
                OnBoardReplacementParamSavedUpdate(index, countTotal);
            }
        }
        protected void UpdateParamSavedEnd()
        {
            if (OnBoardReplacementParamSavedEnd != null)
            {
                OnBoardReplacementParamSavedEnd();
            }
        }


        protected void UpdateParamLoadedStart()
        {
            if (OnBoardReplacementParamLoadedStart != null)
            {
                OnBoardReplacementParamLoadedStart();
            }
        }

        /// <summary>
        /// The load loop passes the index stored in the file entry, not the loop position.
        /// </summary>
        protected void UpdateParamLoadedUpdate(ushort index, ushort countTotal)
        {
            if (OnBoardReplacementParamLoadedUpdate != null)
            {
                OnBoardReplacementParamLoadedUpdate(index, countTotal);
            }
        }
        protected void UpdateParamLoadedEnd()
        {
            if (OnBoardReplacementParamLoadedEnd != null)
            {
                OnBoardReplacementParamLoadedEnd();
            }
        }


        
        /// <summary>
        /// These are protected, so only this class and its subclasses can raise the energy-data
        /// events.
        /// </summary>
        protected void UpdateEnergyDataSavedStart()
        {
            if (OnBoardReplacementEnergyDataSavedStart != null)
            {
                OnBoardReplacementEnergyDataSavedStart();
            }
        }
        protected void UpdateEnergyDataSavedUpdate(ushort index, ushort countTotal)
        {
            if (OnBoardReplacementEnergyDataSavedUpdate != null)
            {
                OnBoardReplacementEnergyDataSavedUpdate(index, countTotal);
            }
        }
        protected void UpdateEnergyDataSavedEnd()
        {
            if (OnBoardReplacementEnergyDataSavedEnd != null)
            {
                OnBoardReplacementEnergyDataSavedEnd();
            }
        }

        protected void UpdateEnergyDataLoadedStart()
        {
            if (OnBoardReplacementEnergyDataLoadedStart != null)
            {
                OnBoardReplacementEnergyDataLoadedStart();
            }
        }

        protected void UpdateEnergyDataLoadedUpdate(ushort index, ushort countTotal)
        {
            if (OnBoardReplacementEnergyDataLoadedUpdate != null)
            {
                OnBoardReplacementEnergyDataLoadedUpdate(index, countTotal);
            }
        }
        protected void UpdateEnergyDataLoadedEnd()
        {
            if (OnBoardReplacementEnergyDataLoadedEnd != null)
            {
                OnBoardReplacementEnergyDataLoadedEnd();
            }
        }
        #endregion

        #region Save Board Settings

        /// <summary>
        /// Rejects a BRD file made for another device type, then a device whose replacement version
        /// is below the save minimum. It throws at the first failed check and returns quietly
        /// otherwise.
        /// </summary>
        public virtual void ReplacerState_Save_VerifyCompliance(BRDFile brdFile)
        {
            DeviceType type = DeviceType;
            DeviceType fileType = brdFile.ReplacementSoftwareType;
            if (type != fileType)
            {
                throw new SEExceptionBoardReplacementBrdFileSWTypeDoesNotMatchDeviceToReplace();
            }

            SWVersion minimumSoftwareVersionForSave = GetDeviceReplacerMinimumVersionForSave();
            SWVersion deviceSWVersion = GetDeviceReplacerVersion();

            if (deviceSWVersion < minimumSoftwareVersionForSave)
            {
                throw new SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementSave(deviceSWVersion, minimumSoftwareVersionForSave);
            }
        }

      
        /// <summary>
        /// Stores each index from 0 to the device count - 1 in a new ParameterDataList, replacing
        /// any list already in the file. STRING parameters are saved as their text; every other
        /// type is saved as the decimal text of ValueUInt32 and flagged decimal. The restore
        /// therefore writes the same 32-bit field back. An exception from any read ends the save.
        /// </summary>
        public virtual void ReplacerState_Save_SaveParameters(BRDFile brdFile)
        {
            // Save BOARD PARAMETERS
            UpdateParamSavedStart();
            int numParams = (int) Command_Params_Get_Count();
            UpdateBoardReplacementLog("Saving Params: (max )" + numParams);
            brdFile.ParameterDataList = new List<BRDParameterData>();
            for (int i = 0; i < numParams; i++)
            {
                ushort index = (ushort)i;
                SEParam getParam = Command_Params_Get(index);

                ParamType paramType = (ParamType)getParam.ParameterType;

                bool paramIsDecimal = true;
                switch (paramType)
                {
                    case ParamType.STRING:
                        paramIsDecimal = false;
                        break;
                }

                string paramValue = "";
                if (paramIsDecimal)
                {
                    UInt32 decimalValue = getParam.ValueUInt32;
                    paramValue = decimalValue.ToString();
                }
                else
                {
                    paramValue = getParam.ValueString;
                }

                brdFile.ParameterDataList.Add(new BRDParameterData(index, paramValue, paramIsDecimal));
                // {0:000} pads the index to three digits, so index 7 logs as [007 (DEC) = value].
                UpdateBoardReplacementLog("[" + String.Format("{0:000}", index) + " (" + (paramIsDecimal ? "DEC" : "STR") + ") = " + paramValue + "]");

                UpdateParamSavedUpdate(index, (ushort)numParams);
            }
            UpdateParamSavedEnd();
            UpdateBoardReplacementLog("Saving Params: Done");
        }

        /// <summary>
        /// Empty hook that subclasses can override.
        /// </summary>
        public virtual void ReplacerState_Save_Finished(BRDFile brdFile)
        {
        }

        #endregion



        #region Load Board Settings

        public virtual void ReplacerState_Load_VerifyCompliance(BRDFile brdFile)
        {
            DeviceType type = DeviceType;
            DeviceType fileType = brdFile.ReplacementSoftwareType;
            if (type != fileType)
            {
                throw new SEExceptionBoardReplacementBrdFileSWTypeDoesNotMatchDeviceToReplace();
            }

            SWVersion minimumSoftwareVersionForLoad = GetDeviceReplacerMinimumVersionForLoad();
            SWVersion deviceSWVersion = GetDeviceReplacerVersion();

            if (deviceSWVersion < minimumSoftwareVersionForLoad)
            {
                throw new SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementLoad(deviceSWVersion, minimumSoftwareVersionForLoad);
            }

            SWVersion fileSoftwareVersion = brdFile.DeviceVersionOfDataStored;
            if (deviceSWVersion < fileSoftwareVersion)
            {
                throw new SEExceptionBoardReplacementBoardSWVersionIsBelowStoredDataSWVersion(deviceSWVersion, fileSoftwareVersion);
            }

            bool isReplacable = Command_BoardReplacement_IsBoardReplacable();
            if (!isReplacable)
            {
                throw new SEExceptionBoardReplacementDeviceIsNotMarkedAsReplacable();
            }
        }


        /// <summary>
        /// The default pre-step only stops the device, and the stop must be acknowledged.
        /// </summary>
        public virtual void ReplacerState_Load_PreConfigureParameters(BRDFile brdFile)
        {
            Command_Device_Stop();
        }

        
        /// <summary>
        /// Restores min(device count, file count) entries, for example 250 when the device has 300
        /// and the file 250, skipping the device's do-not-restore list. Each write is unsaved and
        /// acknowledged. If anything was written, it saves once, which resets the device. It then
        /// waits, stops the device, smart-loads with the file's version, resets with ACK and waits
        /// again.
        /// </summary>
        public virtual void ReplacerState_Load_ConfigureParameters(BRDFile brdFile)
        {
            // Restore the board parameters
            UpdateParamLoadedStart();
            int numToRestore = 0;
            UpdateBoardReplacementLog("Loading Params:");

            int numInCommBoard = (int) Command_Params_Get_Count();
            UpdateBoardReplacementLog("In device: " + numInCommBoard);

            // A file with no list restores nothing, but still runs the skip-list request, the
            // optional stop, and the smart-load and reset sequence.
            int numInFile = (brdFile.ParameterDataList != null ? brdFile.ParameterDataList.Count : 0);
            UpdateBoardReplacementLog("In file: " + numInFile);

            numToRestore = Math.Min(numInCommBoard, numInFile);
            UpdateBoardReplacementLog("will restore " + numToRestore + " parameters");

            // UInt16.MaxValue asks for as many indices as the device will return in one reply.
            SEBoardReplacementCommandsNotToSetResponse retResponse = Command_BoardReplacement_GetBoardReplacementParamsNotToRestore(0, UInt16.MaxValue);
            List<ushort> paramsNotToSet = (retResponse != null && retResponse.ParameterIndicesNotToSet != null ? retResponse.ParameterIndicesNotToSet : null);

            if (paramsNotToSet != null)
            {
                string stringToReport = "will skip the following: " ;
                foreach (ushort skipParamIndex in paramsNotToSet)
                {
                    stringToReport += "| " + skipParamIndex;
                }
                UpdateBoardReplacementLog(stringToReport);
            }
            else
            {
                UpdateBoardReplacementLog("No params to skip");
            }

            bool didSomeParamChange = false;

            // Stopping once here covers all the writes below, since
            // Command_Params_Set_Basic_Decimal and Command_Params_Set_Basic_String never stop the
            // device themselves.
            bool stopForSaveNeeded = ShouldSetParamRequireStop();
            if (stopForSaveNeeded)
            {
                Command_Device_Stop();
                UpdateBoardReplacementLog("Device stopped");
            }

            for (int i = 0; i < numToRestore; i++)
            {
                ushort index = (ushort)i;
                // Only a NACK is absorbed for an entry. A timeout or any other error leaves the
                // loop and the method, so later entries are not written and nothing is saved.
                try
                {
                    // Entries are taken by list position. A null entry is passed over with no log
                    // line and no progress report.
                    BRDParameterData paramData = brdFile.ParameterDataList[i];
                    if (paramData == null)
                    {
                        continue;
                    }

                    ushort paramIndex = paramData.Index;
                    string paramValue = paramData.Value;
                    bool paramIsDecimal = paramData.IsParamDecimal;

                    // The skip check and the log lines use the loop position, while the write goes
                    // to the index stored in the entry.
                    if (paramsNotToSet != null && paramsNotToSet.Contains(index))
                    {
                        UpdateBoardReplacementLog("[" + String.Format("{0:000}", index) + " (" + (paramIsDecimal ? "DEC" : "STR") + ") = Skipped]");
                        continue;
                    }

                    if (paramIsDecimal)
                    {
                        // UInt32.Parse turns the saved decimal text back into the 32-bit value.
                        // Malformed text throws FormatException, which the NACK-only catch does
                        // not absorb.
                        UInt32 decimalValue = UInt32.Parse(paramValue);
                        Command_Params_Set_Basic_Decimal(paramIndex, decimalValue, false /* no save */, true);
                        UpdateBoardReplacementLog("[" + String.Format("{0:000}", index) + " (DEC) = " + decimalValue + "]");

                    }
                    else
                    {
                        Command_Params_Set_Basic_String(paramIndex, paramValue, false /* no save */, true);
                        UpdateBoardReplacementLog("[" + String.Format("{0:000}", index) + " (STR) = " + paramValue + "]");
                    }

                    didSomeParamChange = true;

                    UpdateParamLoadedUpdate(paramIndex, (ushort)numToRestore);
                }
                catch (SEExceptionCommandNackReceived) { }
            }

            UpdateParamLoadedEnd();

            // Set by any acknowledged write, even one that wrote the value the device already
            // held.
            if (didSomeParamChange)
            {
                Command_Params_Save();
                UpdateBoardReplacementLog("Params saved");
            }

            // Command_Params_Save ends with a reset, so the device must answer again before the
            // smart-load steps. When nothing changed, this wait returns on the first successful
            // read.
            WaitForDeviceToCommunicate();

            {
                var fileSoftwareVersion = brdFile.DeviceVersionOfDataStored;
                Command_Device_Stop();

                // Smart load is gated by the load minimum version and must be acknowledged; the
                // device was stopped just before it.
                Command_Params_SmartLoad((ushort)fileSoftwareVersion.Major, (ushort)fileSoftwareVersion.Minor, (ushort)fileSoftwareVersion.Build);
                UpdateBoardReplacementLog("Params configured");

                Command_Device_Reset(true);
                WaitForDeviceToCommunicate();

                UpdateBoardReplacementLog("Loading Params: Done");

            }

        }

        /// <summary>
        /// Marks the board replaceable again, which saves and resets the device and waits up to two
        /// minutes; this step does nothing when the flag index is 0. It then resets once more with
        /// an acknowledged delay and waits again before returning.
        /// </summary>
        public virtual void ReplacerState_Load_Finished(BRDFile brdFile)
        {
            Command_BoardReplacement_SetBoardReplacable(true);

            Command_Device_Reset(true);
            WaitForDeviceToCommunicate();
        }



        #endregion



    }
}
