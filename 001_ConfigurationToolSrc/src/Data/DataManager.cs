/*
 * Keeps one shared instance that loads the tool's data files and owns the live device connection.
 * LoadData must run first: it reads user settings, then the device model and minimum version
 * files, the version bundle, the translation dictionary (which needs the settings already loaded),
 * and the upgrade, board replacement and commissioning helpers. Connect opens a CommManager
 * through EstablishConnection. DetectDevices then builds the master product from the Portia unit,
 * puts it at index 0 of Products and asks it for slaves, which arrive through product events and
 * are appended after it. Disconnect and Dispose undo this, and every outcome reaches the UI only
 * through the Notify events.
 */
using ConfigurationTool.Src.Data.DeviceModelData;
using ConfigurationTool.Src.Data.FieldMapData;
using ConfigurationTool.Src.Data.Versions;
using ConfigurationTool.Src.Model.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ObneVia.Connections;
using ObneVia.Connections.Types;
using SelvaVio.BoardReplacement;
using SelvaVio.CommissioningTest;
using SelvaVio.Devices;
using SelvaVio.UpgradeScript;
using GalroMex.SDP;
using SESecurity;
using SEStorage;
using BellaZa.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ConfigurationTool.Src.Data
{
    /// <summary>
    /// Built only through Instance. The private constructor does nothing, so every loaded field
    /// stays null until LoadData and Connect fill it.
    /// </summary>
    public class DataManager
    {
        #region Static

        /// <summary>
        /// Public version thresholds built from major and minor parts. None of them is read
        /// anywhere in this class.
        /// </summary>
        public static readonly SWVersion PORTIA_SW_VERSION_2_0023 = new SWVersion(2, 23);
        public static readonly SWVersion PORTIA_SW_VERSION_2_0036 = new SWVersion(2, 36);
        public static readonly SWVersion PORTIA_SW_VERSION_2_0038 = new SWVersion(2, 38);
        public static readonly SWVersion PORTIA_SW_VERSION_3_0080 = new SWVersion(3, 80);

        public static readonly SWVersion PORTIA_SW_VERSION_MIN_FOR_LCD_STREAM = new SWVersion(2, 85);

        private const string MASTER_INDICATOR = " ( M )";
        /// <summary>
        /// Copied into ApplicationVersion.Beta when that version is first built.
        /// </summary>
        private const bool IS_BETA = false;

        /// <summary>
        /// The product status and inverter status sets both use the same Offline text, so a string
        /// compare against either constant matches the same value.
        /// </summary>
        public const string STATUS_PRODUCT_SUFFIX_OFFLINE = "Offline";
        public const string STATUS_PRODUCT_SUFFIX_ONLINE_NO_DATA = "OnlineNoData";
        public const string STATUS_PRODUCT_SUFFIX_ONLINE_DATA = "OnlineData";

        public const string STATUS_INVERTER_STATUS_OFFLINE = "Offline";
        public const string STATUS_INVERTER_STATUS_ONLINE_NOT_PRODUCING = "OnlineNotProducing";
        public const string STATUS_INVERTER_STATUS_ONLINE_PRODUCING = "OnlineProducing";

        /// <summary>
        /// These are public static fields and are not readonly, so any code can replace a color for
        /// every user of the class at run time.
        /// </summary>
        public static Color COLOR_PRODUCT_STATUS_OFFLINE = Color.Red;
        public static Color COLOR_PRODUCT_STATUS_ONLINE_NO_DATA = Color.Orange;
        public static Color COLOR_PRODUCT_STATUS_ONLINE_DATA = Color.Lime;

        public static Color COLOR_INVERTER_STATUS_OFFLINE = Color.Red;
        public static Color COLOR_INVERTER_STATUS_ONLINE_NOT_PRODUCING = Color.Orange;
        public static Color COLOR_INVERTER_STATUS_ONLINE_PRODUCING = Color.Lime;

        /// <summary>
        /// Fallback language key that LoadDictionary uses when the settings hold no language.
        /// </summary>
        private const string LOCALE_EN_US = "EN_US";

        /// <summary>
        /// Initial level for _accessLevelData. Dispose and Disconnect reset to LEVEL_GUEST directly
        /// and do not read this constant.
        /// </summary>
        private const AccessLevels STARTING_ACCESS_LEVEL = AccessLevels.LEVEL_GUEST;

        /// <summary>
        /// Passed as the argument of DataUpdate_Spec when the master's data is first read in
        /// DetectDevices.
        /// </summary>
        public const bool SHOULD_VALIDATE_OFFLINE = false;

        #endregion

        #region User Settings Keys

        /// <summary>
        /// Names of user settings entries. This class never reads them and uses the UserSettings
        /// properties instead.
        /// </summary>
        public const string US_KEY_SHOW_CON_ON_START = "ShowConnectionFormOnStart";
        public const string US_KEY_LAST_CONN_PARAMS = "LastConnectionParams";
        public const string US_KEY_CONF_CAB = "ShouldConfigureCabinet";
        public const string US_KEY_SELECTED_LANG = "SelectedLanguage";

        #endregion

        #region Events

        #region Connection Events - Protocol
        /// <summary>
        /// Each event is invoked directly on the thread that calls Connect, Disconnect or
        /// DetectDevices, after a null check, so having no subscriber is allowed. NotifyTimeout,
        /// NotifyAckNotReceived and NotifyNack are never raised within this class.
        /// </summary>
        public event NotifyConnectStartEventHandler NotifyConnectStart;
        public event NotifyConnectMessageEventHandler NotifyConnectMessage;
        public event NotifyConnectDoneEventHandler NotifyConnectDone;
        public event NotifyConnectFailedEventHandler NotifyConnectFailed;
        public event NotifyDisconnectEventHandler NotifyDisconnect;
        public event NotifyTimeoutEventHandler NotifyTimeout;
        public event NotifyAckNotReceivedEventHandler NotifyAckNotReceived;
        public event NotifyNackEventHandler NotifyNack;

        public delegate void NotifyConnectStartEventHandler();
        /// <summary>
        /// progress uses a 0 to 100 scale as sent by Connect and DetectDevices. message is a
        /// dictionary key such as msgConnectCreatingConnection.
        /// </summary>
        public delegate void NotifyConnectMessageEventHandler(string message, double progress);
        public delegate void NotifyConnectDoneEventHandler();
        /// <summary>
        /// msgKey is usually a dictionary key. For a denied port it carries text already formatted
        /// from the dictionary, and for a DetectDevices failure it is that exception's message.
        /// </summary>
        public delegate void NotifyConnectFailedEventHandler(string msgKey);
        public delegate void NotifyDisconnectEventHandler();
        public delegate void NotifyTimeoutEventHandler();
        public delegate void NotifyAckNotReceivedEventHandler();
        public delegate void NotifyNackEventHandler();
        #endregion

        #region Device Events
        /// <summary>
        /// StartResumeDevice subscribes to the master product's slave and LCD events, and those
        /// handlers re-raise them through these events.
        /// </summary>
        public event NotifyDeviceAddedEventHandler NotifyDeviceAdded;
        public event NotifyDeviceRemovedEventHandler NotifyDeviceRemoved;
        public event NotifyDevicesClearedEventHandler NotifyDevicesCleared;
        public event NotifySlavesClearedEventHandler NotifySlavesCleared;
        public event NotifyDevicesNotReachedEventHandler NotifyDevicesNotReached;
        public event NotifyDeviceOnLCDDataUpdatedEventHandler NotifyDeviceOnLCDDataUpdated;

        /// <summary>
        /// DetectDevices passes isSlave false and isActivated true for the master.
        /// tempProduct_OnSlaveProductAdded passes true and false for each slave.
        /// </summary>
        public delegate void NotifyDeviceAddedEventHandler(SEProduct product, bool isSlave, bool isActivated);
        public delegate void NotifyDeviceRemovedEventHandler(SEProduct product);
        public delegate void NotifyDevicesClearedEventHandler();
        public delegate void NotifySlavesClearedEventHandler();
        public delegate void NotifyDevicesNotReachedEventHandler(uint[] deviceIDsNotReached);
        public delegate void NotifyDeviceOnLCDDataUpdatedEventHandler(string[] lcdLines);
        #endregion

        #endregion

        #region Singleton Constructor
        /// <summary>
        /// Shared lock used only while the single instance is being created.
        /// </summary>
        private static object _dmInstLockObj = new object();

        private static DataManager _instance;

        /* A way to keep the object a singleton */
        public static DataManager Instance
        {
            // Double-checked creation. The outer test skips the lock once the instance exists. The
            // inner test stops a thread that waited on the lock from building a second instance.
            get
            {
                if (_instance == null)
                {
                    lock (_dmInstLockObj) /* Makes sure that threads don't check at the same time */
                    {
                        if (_instance == null)
                            _instance = new DataManager();
                    }
                }

                return _instance;
            }
        }
        #endregion

        #region Members & Properties
        #region Application Data
        private SWVersion _appVersion;
        public SWVersion ApplicationVersion
        {
            get
            {
                if (_appVersion == null)
                {
                    /* The application version is the same version as the Configuration Tool's */
                    _appVersion = new SWVersion();
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    AssemblyName assemblyName = assembly.GetName();
                    System.Version vrsn = assemblyName.Version;
                    _appVersion.Major = (uint)vrsn.Major;
                    _appVersion.Minor = (uint)vrsn.Minor;
                    _appVersion.Build = (uint)vrsn.Build;
                    _appVersion.Revision = (uint)vrsn.Revision;
                    _appVersion.Beta = IS_BETA;
                }

                return _appVersion;
            }
        }
        #endregion

        #region Data for the Application
        /// <summary>
        /// Null until LoadData runs and null again after Dispose. LoadDictionary reads it, so the
        /// settings must be loaded before the dictionary.
        /// </summary>
        private UserSettings _userSettings;
        public UserSettings UserSettings
        {
            get { return _userSettings; }
        }

        private SEDictionary _dictionary;
        public SEDictionary Dictionary
        {
            get { return _dictionary; }
        }
        #endregion

        #region Device Model Info
        private DeviceModelInfo _deviceModelInfo;
        public DeviceModelInfo DeviceModelInfo
        {
            get { return _deviceModelInfo; }
        }
        #endregion

        #region Minimum Device Versions
        private MinimumDeviceVersions _minimumDeviceVersions;
        public MinimumDeviceVersions MinimumDeviceVersions
        {
            get { return _minimumDeviceVersions; }
        }
        #endregion

        #region Application Mechanisms
        /// <summary>
        /// Starts as guest with an empty user name and password. Dispose and Disconnect change this
        /// same object in place, and DetectDevices copies it for the products.
        /// </summary>
        private AccessLevelData _accessLevelData = new AccessLevelData(STARTING_ACCESS_LEVEL, "", "");
        public AccessLevelData AccessLevelData
        {
            get { return _accessLevelData; }
            set
            {
                _accessLevelData = value;
            }
        }
        #endregion

        #region Upgrade Data and Data Usage
        private ScriptUpgrader _susUpgrader;
        public ScriptUpgrader FirmwareScriptUpgrader
        {
            get { return _susUpgrader; }
        }

        private FirmwareBoardReplacer _boardReplacer;
        public FirmwareBoardReplacer FirmwareBoardReplacer
        {
            get { return _boardReplacer; }
        }
        #endregion

        #region Commissioning Test Data and Data Usage
        private CommissioningTester _commTester;
        public CommissioningTester CommissioningTester
        {
            get { return _commTester; }
        }
        #endregion

        #region Selected Area Data
        /// <summary>
        /// -1 means nothing is selected. The setter accepts any value, and GetProductByIndex turns
        /// an out-of-range index into null.
        /// </summary>
        private int _selectedProductIndex = -1;
        public int SelectedProductIndex
        {
            get 
            { 
                return _selectedProductIndex;
            }
            set
            {
                _selectedProductIndex = value;
            }
        }
        #endregion

        #region Devices
        /// <summary>
        /// Null until the first DetectDevices. That method adds the master first, so the master
        /// sits at index 0 and slaves follow in arrival order.
        /// </summary>
        private List<SEProduct> _products;
        public List<SEProduct> Products
        {
            get { return _products; }
        }
        #endregion

        #region Current Connection - without Connection Start Data (old Comm Manager)
        /// <summary>
        /// The setter replaces the connection without closing the old one. CloseComm and
        /// EstablishConnection are the other writers of this field.
        /// </summary>
        private CommManager _commManager;
        public CommManager CommManager
        {
            get { return _commManager; }
            set
            {
                _commManager = value;
            }
        }

        /// <summary>
        /// Set by Connect before the connection parameters are checked, and cleared by Disconnect
        /// and Dispose.
        /// </summary>
        private ConnectionData _lastConnectionDataUsedToConnect = null;
        public ConnectionData LastConnectionDataUsedToConnect
        {
            get { return _lastConnectionDataUsedToConnect; }
        }

        /// <summary>
        /// Same test as IsConnected(). It is false whenever no CommManager exists, such as after
        /// CloseComm.
        /// </summary>
        public bool Connected
        {
            get { return _commManager != null && _commManager.IsConnected; }
        }
        #endregion
        #endregion

        #region Constructors

        private DataManager()
        {
        }
        #endregion

        #region De-allocation
        /// <summary>
        /// Errors from Disconnect are swallowed so the rest of the reset always runs. Afterwards
        /// the helpers and loaded data are null, so LoadData must run again before they are used.
        /// The dictionary is not cleared here.
        /// </summary>
        public void Dispose()
        {
            try { Disconnect(); } catch (Exception) {  }

            /* Dissociate Configuration Tool and SW File Manager */
            _boardReplacer = null;
            _commTester = null;
            _susUpgrader = null;
            _lastConnectionDataUsedToConnect = null;
            // Reset on the same object any caller may already hold, not on a new one.
            _accessLevelData.AccessLevel = AccessLevels.LEVEL_GUEST;
            _accessLevelData.UserName = "";
            _accessLevelData.Password = "";
            _userSettings = null;
            _deviceModelInfo = null;
            _minimumDeviceVersions = null;
        }
        #endregion

        #region Flow
        /// <summary>
        /// The order matters: LoadDictionary reads UserSettings, so LoadUserSettings must come
        /// first. Each loader creates its folder before touching files. No exception is caught
        /// here, so a failing loader stops the ones after it.
        /// </summary>
        public void LoadData()
        {
            /* Load User Settings - relative to the application path */
            LoadUserSettings();

            /* SUSFile and Products' SUSCheckData */
            LoadDeviceModelInfo();
            LoadMinimumDeviceVersions();
            LoadVersionBundle();

            /* Language Dictionary */
            LoadDictionary();

            /* Upgrade-related */
            LoadUpgrade();

            /* Board Replacement - related */
            LoadBoardReplacement();

            /* Commissioning Test - related */
            LoadCommissioningTester();
        }

        #region Load Different Kinds of Data
        private void LoadUserSettings()
        {
            /* Creates the directory for the User Settings */
            if (!Directory.Exists(Paths.DATA_SOURCH_PATH_USER_SETTINGS))
                Directory.CreateDirectory(Paths.DATA_SOURCH_PATH_USER_SETTINGS);

            /* Load User Settings */
            _userSettings = new UserSettings(Path.Combine(Paths.DATA_SOURCH_PATH_USER_SETTINGS, "usersettings.seus"));

            /* Check if there was a POSIX time disruption */
            System.DateTime thisLoginTime = DateTime.Now;
            // The stored time from the previous start is compared against the current clock.
            System.DateTime lastLoginTime = _userSettings.GetLoginTime();

            // The check fails when the clock reads no later than the stored time, and the stored
            // time is then kept. For example, a clock moved back from 10:00 to 09:00 leaves 10:00
            // saved, so the check keeps failing until the clock passes 10:00.
            _userSettings.WasTimeCheckSuccessfulOnLogin = (thisLoginTime > lastLoginTime);
            if (_userSettings.WasTimeCheckSuccessfulOnLogin)
            {
                _userSettings.SetLoginTime(thisLoginTime);
            }

            // Saved on every start so that the flag and any new login time reach the file.
            _userSettings.Save();
        }

        private void LoadDeviceModelInfo()
        {
            /* Creates the directory for the Device Models */
            if (!Directory.Exists(Paths.DATA_SOURCE_PATH_MODELS))
                Directory.CreateDirectory(Paths.DATA_SOURCE_PATH_MODELS);

            /* Load Valid Models and their Data */
            string pathAndFile = Path.Combine(Paths.DATA_SOURCE_PATH_MODELS, "deviceModelData.dmd");
            // The embedded data is loaded first because it is needed both when the file is missing
            // and for the version comparison below.
            DeviceModelInfo thisEmbeddedModelInfo = DeviceModelInfo.LoadEmbeddedInfo(pathAndFile);
            // With no file on disk, a copy of the embedded data is saved, which creates the file.
            if (File.Exists(pathAndFile) == false)
            {
                /* File does not exist - create it by the embedded info */
                _deviceModelInfo = new DeviceModelInfo(thisEmbeddedModelInfo);
                _deviceModelInfo.SaveDeviceModelInfo();
                return;
            }

            _deviceModelInfo = new DeviceModelInfo(pathAndFile);
            _deviceModelInfo.LoadDeviceModelInfo(pathAndFile);

            // Only a strictly higher embedded version wins. Embedded 5 against file 3 replaces the
            // data, while file 7 or an equal 5 keeps the file's data.
            if (thisEmbeddedModelInfo.Version > _deviceModelInfo.Version)
            {
                /* External version is lower than the embedded - use the embedded */
                _deviceModelInfo = new DeviceModelInfo(thisEmbeddedModelInfo);
            }

            // Saved in both cases, so an older file on disk is overwritten with the embedded copy.
            _deviceModelInfo.SaveDeviceModelInfo();
        }

        private void LoadMinimumDeviceVersions()
        {
            /* Creates the directory for the Versions */
            if (!Directory.Exists(Paths.DATA_SOURCE_PATH_VERSIONS))
                Directory.CreateDirectory(Paths.DATA_SOURCE_PATH_VERSIONS);

            /* Load Minimum Device Versions */
            string path = Path.Combine(Paths.DATA_SOURCE_PATH_VERSIONS, "minimumDeviceVersions.mdv");
            // Same rule as LoadDeviceModelInfo. A missing file is created from the embedded data,
            // and an embedded version strictly above the file's replaces it before saving.
            MinimumDeviceVersions thisEmbeddedMinVersions = MinimumDeviceVersions.LoadEmbeddedInfo(path);
            if (File.Exists(path) == false)
            {
                /* File does not exist - create it by the embedded info */
                _minimumDeviceVersions = new MinimumDeviceVersions(thisEmbeddedMinVersions);
                _minimumDeviceVersions.SaveMinimumDeviceVersions();
                return;
            }

            _minimumDeviceVersions = new MinimumDeviceVersions(path);
            _minimumDeviceVersions.LoadMinimumDeviceVersions(path);

            if (thisEmbeddedMinVersions.Version > _minimumDeviceVersions.Version)
            {
                /* External version is lower than the embedded - use the embedded */
                _minimumDeviceVersions = new MinimumDeviceVersions(thisEmbeddedMinVersions);
            }

            _minimumDeviceVersions.SaveMinimumDeviceVersions();
        }

        /// <summary>
        /// Unlike the two loaders above, an existing bundle file is never compared or replaced.
        /// Only a missing file is written from the embedded resource.
        /// </summary>
        private void LoadVersionBundle()
        {
            /* Creates the directory for the Versions if not found */
            if (!Directory.Exists(Paths.DATA_SOURCE_PATH_VERSIONS))
                Directory.CreateDirectory(Paths.DATA_SOURCE_PATH_VERSIONS);

            /* Load the minimum version upgrade bundle */
            string path = Path.Combine(Paths.DATA_SOURCE_PATH_VERSIONS, "ZalbeRaUpgradeBundleMinimumVersion.sus");
            if (!File.Exists(path))
            {
                /* File is not on user computer, load and save it from the embedded resource */
                string embeddedResSusPath = "ConfigurationTool.Resources.Versions.ZalbeRaUpgradeBundleMinimumVersion.sus";
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResSusPath);
                SUSFile sf = SUSDataHandler.LoadSUSData(stream);
                // Nothing is written when the embedded resource does not yield a SUSFile or the
                // write fails, which removes a half-written file. The file then stays missing, and
                // the next start tries again.
                if (sf != null)
                {
                    try
                    {
                        SUSDataHandler.SaveSUSData(path, sf);
                    }
                    catch (Exception) { }
                }
            }
        }

        private void LoadDictionary()
        {
            /* Creates the directory for the Languages */
            Directory.CreateDirectory(Paths.DATA_SOURCH_PATH_LANGUAGES);

            Stream dictionaryFile = null;
            // Opening for read fails when the file is missing or held by another process. Any
            // such error leaves the stream null, and the embedded workbook is used instead.
            try
            {
                dictionaryFile = new FileStream(Paths.DATA_SOURCH_PATH_LANGUAGES + Path.DirectorySeparatorChar + "TranslationFile.xlsm", FileMode.Open, FileAccess.Read);
            }
            catch (Exception) { }
            if (dictionaryFile == null)
            {
                /* File is not on user computer, load it from the embedded resource */
                string embeddedResSusPath = "ConfigurationTool.Resources.Languages.TranslationFile.xlsm";
                dictionaryFile = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResSusPath);
            }
            /* Initialize the dictionary from the loaded stream */
            _dictionary = new SEDictionary(dictionaryFile);

            // A missing or empty language key falls back to EN_US. The chosen key is written back
            // and saved, so the settings always hold a value after this.
            string selectedLangKey = this.UserSettings.SelectedApplicationLanguageKey;
            _dictionary.SelectedLanguage = string.IsNullOrEmpty(selectedLangKey) ? LOCALE_EN_US : selectedLangKey;
            this.UserSettings.SelectedApplicationLanguageKey = _dictionary.SelectedLanguage;
            this.UserSettings.Save();
        }

        /// <summary>
        /// Only creates the upgrade folder and a new ScriptUpgrader. Unlike the other two helpers,
        /// it is not attached to its folder here.
        /// </summary>
        private void LoadUpgrade()
        {
            /* Creates the directory for the Upgrade files*/
            Directory.CreateDirectory(Paths.DATA_SOURCE_PATH_UPGRADE);
            /* Create the Upgrade-related file data */
            _susUpgrader = new ScriptUpgrader();
        }

        private void LoadBoardReplacement()
        {
            /* Creates the directory for the Board Replacement files*/
            Directory.CreateDirectory(Paths.DATA_SOURCE_PATH_BOARD_REPLACEMENT);
            /* Create the Board Replacement-related file data */
            _boardReplacer = new FirmwareBoardReplacer();
            // The folder is attached right after construction, so the helper has it before any
            // later use.
            _boardReplacer.AttachFileDirectory(Paths.DATA_SOURCE_PATH_BOARD_REPLACEMENT);
        }

        private void LoadCommissioningTester()
        {
            /* Creates the directory for the Commissioning Test files*/
            Directory.CreateDirectory(Paths.DATA_SOURCE_PATH_COMM_TESTER);
            /* Create the Commissioning Test-related file data */
            _commTester = new CommissioningTester();
            _commTester.AttachFileDirectory(Paths.DATA_SOURCE_PATH_COMM_TESTER);
        }

        #endregion

        #region Data Usage Methods
        /// <summary>
        /// Returns null, not an empty array, in three cases: the map is null, no inverter cell
        /// matches, or no cell in the Type 1 groups carries that inverter number.
        /// </summary>
        public string[] GetListOfOptimizersFromFieldMapFile(FieldMap fieldMap, string inverterId)
        {
            List<string> inverterList = null;
            if (fieldMap == null)
            {
                return null;
            }

            /* 1. Find the inverter number of the cell whose barcode matches the inverter ID */
            int desiredInverterNumber = -1;
            // The first pass scans groups of Type 0 for the first cell whose barcode contains
            // inverterId, ignoring case. For example, inverterId 7f1a matches barcode INV-7F1A-22.
            // That cell's InverterNumber becomes the key for the second pass.
            int groupCount = fieldMap.GroupItems != null ? fieldMap.GroupItems.Count : 0;
            for (int i = 0; i < groupCount; i++)
            {
                ArrayGroup group = fieldMap.GroupItems[i];
                if (group != null && group.Type == 0 && group.CellItems != null)
                {
                    int cellCount = group.CellItems.Count;
                    for (int j = 0; j < cellCount; j++)
                    {
                        SolarPanelModuleCell cell = group.CellItems[j];
                        if (cell != null && cell.BarCode != null && cell.BarCode.ToUpper().Contains(inverterId.ToUpper()))
                        {
                            desiredInverterNumber = cell.InverterNumber;
                            break;
                        }
                    }

                    // Leaves the outer loop once the inner loop has matched, so the first match in
                    // group order wins.
                    if (desiredInverterNumber > -1)
                        break;
                }
            }

            if (desiredInverterNumber == -1)
            {
                return null;
            }

            /* 2. Get the barcodes of the optimizers connected to that inverter */
            for (int i = 0; i < groupCount; i++)
            {
                // The second pass collects every barcode from Type 1 groups whose cell has the
                // same InverterNumber. It keeps group and cell order, and duplicates too.
                ArrayGroup group = fieldMap.GroupItems[i];
                if (group != null && group.Type == 1 && group.CellItems != null)
                {
                    int cellCount = group.CellItems.Count;
                    for (int j = 0; j < cellCount; j++)
                    {
                        SolarPanelModuleCell cell = group.CellItems[j];
                        if (cell != null && cell.BarCode != null && cell.InverterNumber == desiredInverterNumber)
                        {
                            if (inverterList == null)
                                inverterList = new List<string>(0);

                            inverterList.Add(cell.BarCode);
                        }
                    }
                }
            }

            return inverterList == null ? null : inverterList.ToArray();
        }

        /// <summary>
        /// Builds one telemetry entry per usable ID. Every entry has zero values and a time equal
        /// to DateTime.MinValue.
        /// </summary>
        public List<OptimizerTelemetryData> GenerateOptimizerTelemeryDataBasedOnIDList(string[] optimizerIDs)
        {
            List<OptimizerTelemetryData> optList = null;

            // Returns null rather than an empty list when no IDs are given or none yields a part
            // to parse.
            if (optimizerIDs == null || optimizerIDs.Length <= 0)
                return optList;

            foreach (string id in optimizerIDs)
            {
                string idNoDash = "";
                // Only IDs containing a dash are used. Two parts take the first part and three
                // parts take the middle one, so 12AB34CD-5E gives 12AB34CD and X-0001F3A2-9 gives
                // 0001F3A2. Any other part count, or no dash at all, leaves idNoDash empty and the
                // ID is skipped.
                if (id.Contains("-"))
                {
                    string[] idSplit = id.Split('-');
                    int idSplitLen = idSplit == null ? 0 : idSplit.Length;
                    switch (idSplitLen)
                    {
                        case 2:
                            idNoDash  = idSplit[0];
                            break;

                        case 3:
                            idNoDash = idSplit[1];
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(idNoDash))
                {
                    // Parsed as hexadecimal, so 0001F3A2 becomes 127906. A part that is not valid
                    // hex or is wider than 32 bits throws, which ends the whole call.
                    uint id32 = Convert.ToUInt32(idNoDash, 16);
                    OptimizerTelemetryData otd = new OptimizerTelemetryData(id32, 0.0f, 0.0f, 0.0f, 0.0f, new DateTime(1, 1, 1, 0, 0, 0));
                    if (optList == null)
                        optList = new List<OptimizerTelemetryData>(0);

                    optList.Add(otd);
                }
            }

            return optList;
        }
        #endregion
        #endregion

        #region Utilities

        /// <summary>
        /// Opens the target through the shell's default handler. An empty value does nothing, and
        /// any launch error is swallowed so the caller never sees it.
        /// </summary>
        public void ShowLink(string link)
        {
            if (string.IsNullOrEmpty(link)) { return; }

            try { Process.Start(link); }
            catch (Exception) { }
        }

        public void SendMail(string address)
        {
            try
            {
                if (string.IsNullOrEmpty(address)) { return; }

                // Builds a mailto link with a fixed subject and lets the shell pass it to the
                // default mail program.
                string mailtoLink = "mailto:" + address + "?subject=New Support Mail";

                Process.Start(mailtoLink);
            }
            catch (Exception) { }
        }
        #endregion

        #region Connect/Disconnect

        #region Connect
        /// <summary>
        /// Raises NotifyConnectStart, then progress messages. It ends with either NotifyConnectDone
        /// or NotifyConnectFailed, and most failure paths carry a dictionary key.
        /// </summary>
        public bool Connect(ConnectionData connectionData)
        {
            /* Notify - start */
            if (NotifyConnectStart != null)
                NotifyConnectStart();

            try
            {
                // A null argument and data without parameters both fail with the same key.
                if (connectionData == null)
                {
                    if (NotifyConnectFailed != null)
                        NotifyConnectFailed("msgConnectFailedNoCP");

                    return false;
                }

                // Stored before the parameter check, so LastConnectionDataUsedToConnect reflects
                // this attempt even when it fails early.
                _lastConnectionDataUsedToConnect = connectionData;

                ConnectionParams connectionParams = _lastConnectionDataUsedToConnect.GetConnectionParameters();
                if (connectionParams == null)
                {
                    if (NotifyConnectFailed != null)
                        NotifyConnectFailed("msgConnectFailedNoCP");

                    return false;
                }

                /* Notify - Progress */
                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectCreatingConnection", 10);

                // EstablishConnection catches its own errors and returns false, so a port that
                // cannot be opened is reported here with msgConnectFailedCannotConnect.
                bool isConnected = EstablishConnection(connectionParams);
                if (!isConnected)
                {
                    if (NotifyConnectFailed != null)
                        NotifyConnectFailed("msgConnectFailedCannotConnect");

                    return false;
                }

                /* Notify - Progress */
                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectConnectionOK", 20);

                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectDetectingDevices", 20);

                // DetectDevices signals failure by throwing an exception whose message is a
                // dictionary key, and that message is passed straight on. Unlike the outer catch,
                // this path does not call Disconnect.
                try
                {
                    DetectDevices();
                }
                catch (Exception ex)
                {
                    if (NotifyConnectFailed != null)
                        NotifyConnectFailed(ex.Message);

                    return false;
                }

                /* Notify - Progress */
                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectDetectingDevicesDone", 100);

                /* Notify - Done */
                if (NotifyConnectDone != null)
                    NotifyConnectDone();
            }
            /* Catch all exceptions and do the relevant action */
            catch (Exception connEx)
            {
                // Any other exception disconnects first. That clears the products and raises
                // NotifyDevicesCleared and NotifyDisconnect before the failure event.
                Console.WriteLine(connEx.Message);
                try { Disconnect(); } catch (Exception) { }

                string failMsg = "";
                // For a port access error, the port name is cut from between the first two single
                // quotes. Tracing "Access to the port 'COM3' is denied." gives quoteStart 19,
                // quoteEnd 24 and a length of 4, so COM3 is formatted into the dictionary text.
                if (connEx.Message.StartsWith("Access to the port"))
                {
                    int quoteStart = connEx.Message.IndexOf("'");
                    int quoteEnd = connEx.Message.IndexOf("'", quoteStart + 1);
                    int portNameLength = quoteEnd - quoteStart - 1;
                    string portName = connEx.Message.Substring(quoteStart + 1, portNameLength);
                    failMsg = string.Format(Instance.Dictionary["msgExcepAccessToPortDenied"], portName);
                }
                else
                {
                    // Other errors pass a key for the subscriber to translate.
                    failMsg = "MsgExcepUnableToEstablishConnection";
                }

                if (NotifyConnectFailed != null)
                    NotifyConnectFailed(failMsg);

                return false;
            }

            return true;
        }
        #endregion

        #region Disconnect
        /// <summary>
        /// Logs out only when the current login does not apply to all devices. A login that does
        /// apply to all devices is kept across reconnects.
        /// </summary>
        public void Disconnect()
        {
            /* Logout if applicable - sets the Access Level back to LEVEL_GUEST with Username & Password "Reset" ("" and "") */
            if (!LoginItem.IsAccessLevelForAllDevices(AccessLevelData.AccessLevel, AccessLevelData.UserName))
            {
                AccessLevelData.AccessLevel = AccessLevels.LEVEL_GUEST;
                AccessLevelData.UserName = "";
                AccessLevelData.Password = "";
            }

            _lastConnectionDataUsedToConnect = null;

            /* Dissociate Configuration Tool and Commissioning Test */
            if (_commTester != null)
            {
                // Drops the commissioning tester's link to the device and its last result, but
                // keeps the tester itself for the next connection.
                _commTester.InverterDSP = null;
                _commTester.LastResultData = null;
            }

            /* Deselect the product */
            _selectedProductIndex = -1;

            /* Remove products list */
            if (_products != null)
            {
                // The master at index 0 releases its slaves before it is shut down. Errors from
                // each step are ignored, so the list is still cleared and the port still closed.
                SEProduct masterProduct = ((Products.Count > 0) ? Products[0] : null);
                if(masterProduct != null)
                {
                    try
                    {
                        masterProduct.FreeSlaves();
                    }
                    catch (Exception) 
                    {
                    }

                    try 
                    { 
                        masterProduct.ShutdownDevice();
                    }
                    catch (Exception) 
                    { 
                    }
                }
                _products.Clear();

                /* Notify - device list cleared */
                if (NotifyDevicesCleared != null)
                    NotifyDevicesCleared();
            }

            /* Close Port & Dispose connection */
            try
            {
                // Errors from CloseComm are ignored. NotifyDisconnect below is raised on every
                // call, even when nothing was connected.
                CloseComm();
            }
            catch (Exception)
            {
            }
            /* Notify - disconnect */
            if (NotifyDisconnect != null)
                NotifyDisconnect();
        }
        #endregion

        #region Is Connected
        public bool IsConnected()
        {
            return _commManager != null && _commManager.IsConnected;
        }
        #endregion
        #endregion

        #region Connection
        /// <summary>
        /// Nulling the field after closing makes Connected and IsConnected report false. If
        /// CloseConnection throws, the field stays set.
        /// </summary>
        private void CloseComm()
        {
            if (_commManager != null)
            {
                /* Attempt to close/dispose */
                _commManager.CloseConnection();
                _commManager = null;
            }
        }

        /// <summary>
        /// Returns false for null parameters or any error from the communication library.
        /// </summary>
        private bool EstablishConnection(ConnectionParams cp)
        {
            bool result = false;
            if (cp == null)
            {
                return result;
            }

            CommManager conMan = null;

            try
            {
                conMan = new CommManager(cp);
                conMan.StartConnection();
                // The new manager is stored only after StartConnection returns without throwing. A
                // manager that started but reports itself not connected is still stored, so a
                // later Disconnect can close it.
                _commManager = conMan;

                result = conMan.IsConnected;
            }
            catch (Exception)
            {
                /* Exception thrown by the Comm Library - Cannot create or connect to port */
            }

            return result;
        }
        #endregion

        #region Devices
        #region Get Selected Device

        /// <summary>
        /// Returns index 0, where DetectDevices places the master.
        /// </summary>
        public SEProduct GetConnectedProduct() //returns the masterProduct
        {
            return GetProductByIndex(0);
        }
        
        public SEProduct GetSelectedProduct()
        {
            return GetProductByIndex(SelectedProductIndex);
        }

        /// <summary>
        /// Returns null for a null or empty list and for any index outside it, including the -1
        /// that means no selection.
        /// </summary>
        public SEProduct GetProductByIndex(int productIndex)
        {
            SEProduct selectedProduct = null;
            if (Products != null && productIndex >= 0 && productIndex < Products.Count)
            {
                selectedProduct = Products[productIndex];
            }

            return selectedProduct;
        }
        #endregion

        #region Get Device
        /// <summary>
        /// Returns the first product whose comm board address equals the ID, or null. Entries that
        /// are null or lack a CommBoard are skipped.
        /// </summary>
        public SEProduct GetProductByID(int commBoardID)
        {
            SEProduct product = null;
            if (Products != null)
            {
                int count = Products.Count;
                for (int i = 0; i < count; i++)
                {
                    SEProduct prod = Products[i];
                    if (prod != null && prod.CommBoard != null && prod.CommBoard.Address == commBoardID)
                    {
                        product = prod;
                        break;
                    }
                }
            }

            return product;
        }

        /// <summary>
        /// Same search as GetProductByID but returns the position, or -1 when no product matches.
        /// </summary>
        public int GetProductIndexByID(int commBoardID)
        {
            int prodIndx = -1;
            if (Products != null)
            {
                int count = Products.Count;
                for (int i = 0; i < count; i++)
                {
                    SEProduct prod = Products[i];
                    if (prod != null && prod.CommBoard != null && prod.CommBoard.Address == commBoardID)
                    {
                        prodIndx = i;
                        break;
                    }
                }
            }

            return prodIndx;
        }

        /// <summary>
        /// Compares the unsigned ID with CommBoard.Address and stops at the first match.
        /// </summary>
        public bool DoesProductExists(uint productID)
        {
            bool exist = false;
            int count = Products != null ? Products.Count : 0;
            for (int i = 0; i < count; i++)
            {
                SEProduct prod = Products[i];
                if (prod.CommBoard != null && productID == prod.CommBoard.Address)
                {
                    exist = true;
                    break;
                }
            }

            return exist;
        }

        #endregion

        #region Detect Devices
        /// <summary>
        /// Needs the open _commManager left by EstablishConnection. Each failure is thrown as an
        /// exception whose message is a dictionary key, and Connect forwards that message.
        /// </summary>
        public void DetectDevices()
        {
            if (Products == null)
            {
                // Created on the first detection. Later runs reuse the list that Disconnect
                // cleared.
                _products = new List<SEProduct>(0);
            }
            CommManager commMan = _commManager;
            uint? portID = null;
            try
            {
                // For a port replicator connection, the third entry of the Parameters array holds
                // the port ID. Any other connection type, or a failed cast, leaves portID null.
                if (commMan.ConnectionParams.ConnectionType.Equals(typeof(PortReplicatorConnection)))
                {
                    object portIDRaw = ((object[])commMan.ConnectionParams.Parameters)[2];
                    portID = (uint)portIDRaw;
                }
            }
            catch (Exception) { portID = null; }

            SEPortia portia = null;
            // Construction errors are swallowed here and turned into the not-responding key below.
            try { portia = new SEPortia(commMan, portID, null, new SWVersion(), (POLESTAR_MODE)(-1), true, true); }   // Create the master Portia
            catch (Exception) { }
            if (portia == null)
            {
                // Cannot achieve a functioning Portia - meaning cannot detect devices via Portia
                throw new Exception("msgConnectPortiaNotResponding");
            }

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectPortiaConnected", 15);

            SEProduct mainProduct = null;
            portia.Command_Portia_ConfToolStart(true); // Wake Portia from Sleep and tell it that we are a Device

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectPortiaSignalSent", 20);

            // When the current login applies to all devices, its data is copied for the products.
            // Otherwise they get a default AccessLevelData.
            bool noLogin = LoginItem.IsAccessLevelForAllDevices(AccessLevelData.AccessLevel, AccessLevelData.UserName);
            AccessLevelData accessLevelData = noLogin ? new AccessLevelData(AccessLevelData) : new AccessLevelData();
            // The Portia gets its owner before the null check, so a null product leaves
            // DeviceOwner null and then ends detection with an error.
            mainProduct = SEProduct.GetProductByPortia(portia, portia.PolestarMode, accessLevelData); // Creates the Portia-info product and starts communicating with Portia (this has to be first)
            portia.DeviceOwner = mainProduct;

            if (mainProduct == null)                    // Cannot achieve a Main Product
            {
                throw new Exception("msgConnectUnableToCreateProduct");
            }

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceConnected", 25);

            // Starts the master and subscribes to its slave and LCD events before UpdateSlaves
            // runs, so slaves found later are forwarded.
            StartResumeDevice(mainProduct);

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceStarted", 30);

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceUpdatingDataForFirstTimeSpec", 40);
            // The four reads run in a fixed order, with progress 40 to 70 reported before each
            // one. An exception from any of them ends detection before the master is added to
            // Products, so the master is shut down here first.
            try
            {
                mainProduct.DataUpdate_Spec(SHOULD_VALIDATE_OFFLINE);

                /* Notify - progress */
                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectDeviceUpdatingDataForFirstTimeRegional", 50);
                mainProduct.DataUpdate_Regional();

                /* Notify - progress */
                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectDeviceUpdatingDataForFirstTimeCommRS485", 60);
                mainProduct.DataUpdate_Comm_RS485();

                /* Notify - progress */
                if (NotifyConnectMessage != null)
                    NotifyConnectMessage("msgConnectDeviceUpdatingDataForFirstTimeCommZigBee", 70);
                mainProduct.DataUpdate_Comm_ZigBee();
            }
            catch (Exception)
            {
                try { mainProduct.ShutdownDevice(); } catch (Exception) { }
                throw;
            }

            // Adding it here, before UpdateSlaves, keeps the master at index 0, ahead of every
            // slave that tempProduct_OnSlaveProductAdded appends.
            Products.Add(mainProduct); // Important!!! Must push the product to the list before sending the event (maintain the list independently)

            /* Notify - device added */
            if (NotifyDeviceAdded != null)
                NotifyDeviceAdded(mainProduct, /*notify is slave*/ false, /*activated*/ true);

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceRegistered", 80);
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceStartingSlaveCheck", 90);
            // Slaves are queried only when the master reports it is master capable. The query uses
            // the slave type the master reports and the same access data.
            if (mainProduct.DataComm.IsMasterCapable())
            {
                mainProduct.UpdateSlaves(accessLevelData, mainProduct.DataComm.GetSlaveType());
            }

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceSlaveCheckComplete", 95);

            // Always true at this point because the master was just added, so the master becomes
            // the selected product.
            if (Products != null && Products.Count > 0) // Select the first device (the master)
            {
                SelectedProductIndex = 0;
            }

            /* Notify - progress */
            if (NotifyConnectMessage != null)
                NotifyConnectMessage("msgConnectDeviceSelected", 99);
        }

        /// <summary>
        /// A product is started only once. Resuming subscribes the four handlers and then resumes.
        /// It is skipped when the product is already resumed, so the handlers are not attached
        /// twice.
        /// </summary>
        public void StartResumeDevice(SEProduct selectedProduct)
        {
            if (selectedProduct == null)
            {
                /* Nothing to resume activity on */
                return;
            }

            if (!selectedProduct.DeviceStarted)
            {
                selectedProduct.StartDevice();
            }

            /* Need to resume */
            if (!selectedProduct.DeviceResumed)
            {
                selectedProduct.OnSlaveProductAdded += tempProduct_OnSlaveProductAdded;
                selectedProduct.OnSlavesCleared += tempProduct_OnSlavesCleared;
                selectedProduct.OnSlavesNotReached += tempProduct_OnSlavesNotReached;
                selectedProduct.OnLCDDataUpdated += tempProduct_OnLCDDataUpdated;
                selectedProduct.ResumeDevice();
            }
        }

        /// <summary>
        /// Only a product that is both started and resumed is paused. Its handlers are removed only
        /// in that case, which pairs with the subscription in StartResumeDevice.
        /// </summary>
        public void PauseDevice(SEProduct selectedProduct)
        {
            if (selectedProduct == null)
            {
                /* Nothing to pause activity on */
                return;
            }

            /* Need to pause current device */
            if (selectedProduct.DeviceStarted && selectedProduct.DeviceResumed)
            {
                selectedProduct.PauseDevice();
                selectedProduct.OnSlaveProductAdded -= tempProduct_OnSlaveProductAdded;
                selectedProduct.OnSlavesCleared -= tempProduct_OnSlavesCleared;
                selectedProduct.OnSlavesNotReached -= tempProduct_OnSlavesNotReached;
                selectedProduct.OnLCDDataUpdated -= tempProduct_OnLCDDataUpdated;
            }
        }

        /// <summary>
        /// The slave is appended before the event, behind the master at index 0, so subscribers can
        /// already find it in Products.
        /// </summary>
        private void tempProduct_OnSlaveProductAdded(SEProduct product)
        {
            /* Add to product list here - do not wait for the selected product to add it since this is sent asynchronously */
            Products.Add(product);

            /* Notify - Slave device has been added */
            if (NotifyDeviceAdded != null)
                NotifyDeviceAdded(product, /*notify is slave?*/true, /*notify product is active*/false);   /* Set to inactive to prevent data updated untill after the slaves are processed */
        }

        /// <summary>
        /// Removing index 1 count minus one times drops every slave and keeps the master. With 4
        /// entries, three removals leave only index 0. An empty or master-only list is left
        /// unchanged.
        /// </summary>
        private void tempProduct_OnSlavesCleared()
        {
            if (_products != null)
            {
                int i, count = _products.Count;
                for (i = 1; i < count; i++)
                {
                    _products.RemoveAt(1);
                }
            }

            if (NotifySlavesCleared != null)
                NotifySlavesCleared();
        }

        /// <summary>
        /// Passes the IDs of unreached slaves on unchanged to NotifyDevicesNotReached subscribers.
        /// </summary>
        private void tempProduct_OnSlavesNotReached(uint[] slaveIdsNotReached)
        {
            if (NotifyDevicesNotReached != null)
                NotifyDevicesNotReached(slaveIdsNotReached);
        }

        /// <summary>
        /// Passes the master's LCD lines on unchanged to NotifyDeviceOnLCDDataUpdated subscribers.
        /// </summary>
        private void tempProduct_OnLCDDataUpdated(string[] lcdLines)
        {
            if (NotifyDeviceOnLCDDataUpdated != null)
                NotifyDeviceOnLCDDataUpdated(lcdLines);
        }

        #endregion
        #endregion
    }
}
