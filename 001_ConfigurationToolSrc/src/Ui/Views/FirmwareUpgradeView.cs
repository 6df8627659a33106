/*
 * Lets a technician choose a .sus or .bsuf upgrade package, turns a .bsuf into an in-memory
 * SUSFile, and hands it to Dm.FirmwareScriptUpgrader together with the comm board and DSP of the
 * product from Dm.GetSelectedProduct. The only state shared between calls is
 * _upgradeFilePathLoaded. Browsing or the forced-upgrade path sets it, UpdateUpgradeStatus enables
 * Start from it, StartUpgrade reads it, and FinalizeControl and NotifyFinished clear it. The
 * upgrader reports back through the IMimeTroNotifiable methods. These may be called from
 * another thread, so they are marshalled onto the UI thread before they touch the two progress
 * bars, the status label or the version labels. While an upgrade runs, the Start button doubles as
 * Stop.
 */
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.BSUF;
using SelvaVio.Devices;
using SelvaVio.UpgradeScript;
using GalroMex.SDP;
using BellaZa.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProtocolManager;
using SelvaVio.Exceptions;
using System.Diagnostics;
using System.IO;
using System.Timers;
using ConfigurationTool.Src.Ui.Components;

namespace ConfigurationTool.Src.Ui.Views
{
    public partial class FirmwareUpgradeView : SEUserControl, IMimeTroNotifiable
    {
        #region Dictionary Public Keys
        /// <summary>
        /// The _DIALOG and TITLE_ constants are keys into Dictionary, not display text. The _ENDING
        /// constants are bare extensions without a dot, meant to be fed into
        /// FILTERING_FILES_FORMAT.
        /// </summary>
        public const string FILE_FILTER_SUS_BROWSE_DESCRIPTION_DIALOG = "fileFilterSusBrowseDescription";
        public const string SUF_ENDING = "sus";
        private const string TITLE_SAVE_SUS = "titleSaveSUS";
        private const string TITLE_LOAD_SUS = "titleLoadSUS";

        public const string FILE_FILTER_BSUF_BROWSE_DESCRIPTION_DIALOG = "fileFilterBsufBrowseDescription";
        public const string BSUF_ENDING = "bsuf";
        private const string TITLE_SAVE_BSUF = "titleSaveBSUF";
        private const string TITLE_LOAD_BSUF = "titleLoadBSUF";

        /// <summary>
        /// Filled with an extension to build the filter part of a file dialog: String.Format with
        /// "sus" gives "(*.sus)|*.sus". Callers prefix the localized description, so the final
        /// filter reads "description (*.sus)|*.sus".
        /// </summary>
        public const string FILTERING_FILES_FORMAT = "(*.{0})|*.{0}";

        public const string FILE_FILTER_UPGARDE_PROGRESS_BROWSE_DESCRIPTION_DIALOG = "fileFilterUpgradeProgressDescription";
        private const string TITLE_SAVE_UPGARDE_PROGRESS = "titleSaveUpgradeProgress";
        public const string UPGRADE_PROGRESS_ENDING = "txt";
        #endregion

        /// <summary>
        /// Whitelist checked by GetBSufRecords: a .bsuf record with any other opcode rejects the
        /// whole file. OPCODE_END passes the check but maps to no record type, so it is accepted
        /// and then dropped.
        /// </summary>
        private static ushort[] SUPPORTED_OP_CODES = new ushort[] { (ushort)XScriptOpCode.OPCODE_END, (ushort)XScriptOpCode.OPCODE_UPGRADE, (ushort)XScriptOpCode.OPCODE_UPGRADE_SMART };

        #region Events
        /// <summary>
        /// Raised so the hosting screen can show and lock a global progress bar. Every raise in
        /// this class is null-checked, so the view works with no subscribers.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;
        public event OnNotifyUpgradeStatusStartEventHandler OnNotifyUpgradeStatusStart;
        public event OnNotifyUpgradeStatusEndEventHandler OnNotifyUpgradeStatusEnd;
        /// <summary>
        /// Raised when the user declines the forced upgrade offered by HandleUIBySpecialVersion, or
        /// accepts it but the bundled minimum-version package is not on disk.
        /// </summary>
        public event NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOkEventHandler NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk;
        /// <summary>
        /// Raised at the end of every upgrade, successful or not, as long as a product is still
        /// selected, so the host can reload device data after board firmware may have changed.
        /// </summary>
        public event NotifyFullUpdateRequiredEventHandler NotifyFullUpdateRequired;
        /// <summary>
        /// Raised instead of an error dialog when starting, stopping or finishing an upgrade throws
        /// SEExceptionConnectionLostException.
        /// </summary>
        public event OnNotifyConnectionLostEventHandler OnNotifyConnectionLost;

        public delegate void OnNotifyUpgradeStatusStartEventHandler();
        public delegate void OnNotifyUpgradeStatusEndEventHandler();
        public delegate void NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOkEventHandler();
        public delegate void NotifyFullUpdateRequiredEventHandler();
        #endregion

        #region Variables

        /// <summary>
        /// Full path of the chosen .sus or .bsuf package, or null when none is chosen. The path may
        /// name a file that has since been deleted, so every reader re-checks File.Exists.
        /// </summary>
        private string _upgradeFilePathLoaded = null;

        #endregion
        #region Constructors
        public FirmwareUpgradeView()
        {
            InitializeComponent();
        }
        #endregion
        #region Functions
        #region Version functions

        protected override SWVersion GetMinimumVersionToUse()
        {
            return base.GetMinimumVersionToUse();
        }

        /// <summary>
        /// The warning label and pnlUI are both docked to fill the whole control. So besides
        /// toggling Visible, the method brings the one meant to be seen to the front.
        /// </summary>
        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);
            lblFirmwareUpgradeViewWarning.Visible = !isOkByVersion;
            pnlUI.Visible = isOkByVersion;

            if (!isOkByVersion)
            {
                lblFirmwareUpgradeViewWarning.BringToFront();
            }
            else
            {
                pnlUI.BringToFront();
            }

        }

        #endregion
        #region UI update functions
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
        }

        public override void ClearUI()
        {
            base.ClearUI();
        }

        /// <summary>
        /// Each control's Name doubles as its Dictionary key, so renaming a control in the designer
        /// needs a matching dictionary entry.
        /// </summary>
        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();
            lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeProgressHeader.Name];
            lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Name];
            
            lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeProgressOverall.Name];
            lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeProgressDataCopy.Name];
            btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Text = Dictionary[btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Name];
            btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Text = Dictionary[btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Name];
            
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeStatusHeader.Name];
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Name];
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersion.Name];
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Name];
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Text = Dictionary[lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Name];
        }

        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        /// <summary>
        /// Dictionary key for the text shown on the host's progress bar while the product's data is
        /// loaded for the first time.
        /// </summary>
        private const string DICTIONART_KEY_UPDATE_DATA_FROM_PRODUCT = "msgRefreshScreenUpdateFromProduct";
        /// <summary>
        /// Does nothing beyond the base call when IsOkByVersion is false, and nothing beyond the
        /// first-call progress bar when no product is given. Otherwise it fills the version labels,
        /// zeroes both progress bars and recomputes the loaded-file status, which also clears the
        /// status line.
        /// </summary>
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);
            if (!IsOkByVersion)
            {
                return;
            }

            // Only the first call per screen lifetime re-reads the product spec. That read is
            // wrapped in a host progress bar, which is set to 50 before DataUpdate_Spec(true) and
            // to 100 after it. Later calls reuse the data already held by the product.
            if (!WasScreenUpdatedOnce)
            {
                string progressTextValue = Dictionary[DICTIONART_KEY_UPDATE_DATA_FROM_PRODUCT];
                if (OnStartProgressBar != null)
                {
                    OnStartProgressBar(false, false);
                }
                if (selectedProduct != null)
                {
                    if (OnUpdateProgressBar != null)
                    {
                        OnUpdateProgressBar(progressTextValue, 50);
                    }
                    selectedProduct.DataUpdate_Spec(true);
                    if (OnUpdateProgressBar != null)
                    {
                        OnUpdateProgressBar(progressTextValue, 100);
                    }
                }
                if (OnEndProgressBar != null)
                {
                    OnEndProgressBar(false);
                }
                WasScreenUpdatedOnce = true;
            }

            if (selectedProduct == null)
            {
                return;
            }
            // The comm-board version is always shown. The DSP rows below depend on the product's
            // runtime type.
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Text = selectedProduct.CommBoard.GetSWVersionString(selectedProduct.DataSystemStatus.CommBoardVersion);

            // The two type checks are independent, so each of the two extra version rows is shown
            // or hidden on its own.
            bool deviceTypeIsPlcAble = selectedProduct is SEPLCAbleDevice; //Has DSP and module in the Power.
            bool deviceTypeIsInverter = selectedProduct is Inverter;    //Has Power.

            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Visible = deviceTypeIsPlcAble;
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Visible = deviceTypeIsPlcAble;
            string stringDeviceVersion = "";

            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Visible = deviceTypeIsInverter;
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Visible = deviceTypeIsInverter;
            string stringPowerVersion = "";

            // Any exception while fetching the DSP or its version leaves stringDeviceVersion
            // empty. The row then stays visible but blank, and the rest of the update still runs.
            if (deviceTypeIsPlcAble)
            {
                try
                {
                    SEPLCAbleDevice currentDevice = (SEPLCAbleDevice)selectedProduct;
                    SEDSP dsp = currentDevice.GetDSPWithPower();
                    SWVersion version = currentDevice.DataSystemStatusDSP.DigitalBoardVersion;

                    stringDeviceVersion = dsp.GetSWVersionString(version);
                }
                catch (Exception)
                {
                }
            }

            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Text = stringDeviceVersion;


            // Same pattern for the power board: the inverter DSP formats the version with
            // GetSWVersionPowerString, and a failure leaves the value blank.
            if (deviceTypeIsInverter)
            {
                try
                {
                    Inverter currentDevice = (Inverter)selectedProduct;
                    SEInverterDSP inverterDsp = currentDevice.GetInverterDSP();
                    SWVersion version = currentDevice.DataSystemStatusInverterDSP.PowerBoardVersion;
                    stringPowerVersion = inverterDsp.GetSWVersionPowerString(version);
                }
                catch (Exception)
                {
                }
            }
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Text = stringPowerVersion;

            // Resets both bars to 0 of 100 so percentages left over from an earlier upgrade are
            // not shown.
            StartProgressBarUpgradeTotal();
            StartProgressBarUpgradeData();

            UpdateUpgradeStatus();
        }

        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);
        }

        /// <summary>
        /// Forgets the chosen package when leaving the screen, so Start stays disabled until a file
        /// is browsed again.
        /// </summary>
        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);
            _upgradeFilePathLoaded = null;
        }

        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);
        }

        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
        }
        #endregion

        #region Special Version (Force) Functions

        /// <summary>
        /// Acts only when the product fails IsOkByVersions against Dm.MinimumDeviceVersions. Yes
        /// loads a package bundled under Paths.DATA_SOURCE_PATH_VERSIONS and starts it at once with
        /// Start disabled, so this forced upgrade cannot be stopped from the button. No raises
        /// NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk.
        /// </summary>
        public override void HandleUIBySpecialVersion(SEProduct selectedProduct)
        {
            bool isOkVersion = selectedProduct.IsOkByVersions(Dm.MinimumDeviceVersions);
            if (!isOkVersion)
            {
                DialogResult result = MessageBox.Show(Dm.Dictionary["msgVersionNotOkMessage"]
                    , Dm.Dictionary["msgVersionNotOkHeader"], MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (result == DialogResult.Yes)
                {
                    string fileFOrcedUpgradePath = Path.Combine(Paths.DATA_SOURCE_PATH_VERSIONS , "ZalbeRaUpgradeBundleMinimumVersion.sus");
                    // When the bundle is missing, the event is raised but execution continues. The
                    // path is still stored, and StartUpgrade returns at its File.Exists check
                    // without starting anything.
                    if (!File.Exists(fileFOrcedUpgradePath))
                    {
                        MessageBox.Show(Dm.Dictionary["msgVersionNoBundleExistsMessage"]
                            , Dm.Dictionary["msgVersionNoBundleExistsHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk != null)
                        {
                            NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk();
                        }
                    }

                    // The path is stored before UpdateUpgradeStatus so the label and Start button
                    // reflect the forced package. StartUpgrade(true) then disables Start after
                    // setting up the running state.
                    _upgradeFilePathLoaded = fileFOrcedUpgradePath;
                    UpdateUpgradeStatus();
                    try
                    {
                        StartUpgrade(true);
                    }
                    catch (SEExceptionConnectionLostException)
                    {
                        if (OnNotifyConnectionLost != null)
                        {
                            OnNotifyConnectionLost();
                        }
                    }
                }
                else
                {
                    if (NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk!=null)
                    {
                        NotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk();
                    }
                }
                
            }
            
        }

        #endregion

        #region Functions - Update UI handlers

        /// <summary>
        /// Resets the overall bar to a 0–100 range. Values passed later to
        /// SetProgressValueUpgradeTotal must stay in that range, because ProgressBar.Value throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum.
        /// </summary>
        private void StartProgressBarUpgradeTotal()
        {
            prgBrToolsFirmwareUpgradeProgressOverall.Minimum = 0;
            prgBrToolsFirmwareUpgradeProgressOverall.Maximum = 100;
            prgBrToolsFirmwareUpgradeProgressOverall.Value = 0;
            lblToolsFirmwareUpgradeProgressOverall.Text = "0 %";
        }
        /// <summary>
        /// Runs on the UI thread while the upgrader reports progress. The Refresh calls and
        /// Application.DoEvents force an immediate repaint and process pending window messages, so
        /// the bar and percentage text move even while the UI thread is busy. DoEvents can also run
        /// queued clicks inside this call.
        /// </summary>
        private void SetProgressValueUpgradeTotal(int value)
        {
            prgBrToolsFirmwareUpgradeProgressOverall.Value = value;
            prgBrToolsFirmwareUpgradeProgressOverall.Refresh();
            lblToolsFirmwareUpgradeProgressOverall.Text = value + " %";
            prgBrToolsFirmwareUpgradeProgressOverall.PerformLayout();
            prgBrToolsFirmwareUpgradeProgressOverall.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Zeroes the overall bar and its label without touching the range; used when an upgrade
        /// ends or is stopped.
        /// </summary>
        private void EndProgressBarUpgradeTotal()
        {
            prgBrToolsFirmwareUpgradeProgressOverall.Value = 0;
            lblToolsFirmwareUpgradeProgressOverall.Text = "0 %";
        }

        private void StartProgressBarUpgradeData()
        {
            prgBrToolsFirmwareUpgradeProgressDataCopy.Minimum = 0;
            prgBrToolsFirmwareUpgradeProgressDataCopy.Maximum = 100;
            prgBrToolsFirmwareUpgradeProgressDataCopy.Value = 0;
            lblToolsFirmwareUpgradeProgressDataCopy.Text = "0 %";
        }
        /// <summary>
        /// Same as the overall setter but for the data-copy bar. Here PerformLayout and the second
        /// Refresh act on the percentage label rather than on the bar.
        /// </summary>
        private void SetProgressValueUpgradeData(int value)
        {
            prgBrToolsFirmwareUpgradeProgressDataCopy.Value = value;
            prgBrToolsFirmwareUpgradeProgressDataCopy.Refresh();
            lblToolsFirmwareUpgradeProgressDataCopy.Text = value + " %";
            lblToolsFirmwareUpgradeProgressDataCopy.PerformLayout();
            lblToolsFirmwareUpgradeProgressDataCopy.Refresh();
            Application.DoEvents();
        }

        private void EndProgressBarUpgradeData()
        {
            prgBrToolsFirmwareUpgradeProgressDataCopy.Value = 0;
            lblToolsFirmwareUpgradeProgressDataCopy.Text = "0 %";
        }

        /// <summary>
        /// The single place that decides whether Start is usable: it is enabled only if
        /// _upgradeFilePathLoaded is non-empty and the file exists right now. For example, a path
        /// whose file was deleted after browsing shows "(No File Loaded)" and disables Start. The
        /// status line is also blanked.
        /// </summary>
        private void UpdateUpgradeStatus()
        {
            bool fileExists = !String.IsNullOrEmpty(_upgradeFilePathLoaded) && File.Exists(_upgradeFilePathLoaded);
            lblDeviceDataToolsFirmwareUpgradeUpgradeProgressFileLoadedStatus.Text = fileExists ? "(File Loaded)" : "(No File Loaded)";
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = "";
            btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Enabled = fileExists;
        }
        #endregion

        #region Progress Bar events
        /// <summary>
        /// These seuc_ handlers relay progress and ack, nack and timeout notifications to this
        /// view's own subscribers, and do nothing when none is attached.
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            if (OnStartProgressBar != null)
            {
                OnStartProgressBar(withLockMain, withLockTabs);
            }
        }

        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            if (OnUpdateProgressBar != null)
            {
                OnUpdateProgressBar(text, value);
            }
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(withUnLock);
            }
        }

        private void seuc_OnNotifyTimeout()
        {
            if (OnNotifyTimeout != null)
            {
                OnNotifyTimeout();
            }
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            if (OnNotifyAckNotReceived != null)
            {
                OnNotifyAckNotReceived();
            }
        }

        private void seuc_OnNotifyNack()
        {
            if (OnNotifyNack != null)
            {
                OnNotifyNack();
            }
        }
        #endregion

        #region Load/Save SUS 
        /// <summary>
        /// Opens a dialog limited to .sus files. A cancelled dialog or a path that does not exist
        /// leaves the previous selection in place. Either way, the status label and Start button
        /// are recomputed.
        /// </summary>
        private void BrowseForSus()
        {
            String filepath = "";

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Dictionary[FILE_FILTER_SUS_BROWSE_DESCRIPTION_DIALOG] + " " + String.Format(FILTERING_FILES_FORMAT, SUF_ENDING);
            openFileDialog.RestoreDirectory = true;
            openFileDialog.AddExtension = true;
            openFileDialog.AutoUpgradeEnabled = true;
            // The dialog does not insist on an existing file, which is why existence is checked
            // after it closes.
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = false;
            openFileDialog.DefaultExt = SUF_ENDING;
            openFileDialog.ShowHelp = false;
            openFileDialog.SupportMultiDottedExtensions = false;
            openFileDialog.ValidateNames = true;
            openFileDialog.Title = Dictionary[TITLE_LOAD_SUS];
            

            DialogResult result = openFileDialog.ShowDialog(this);
            switch (result)
            {
                case DialogResult.OK:
                    filepath = openFileDialog.FileName;
                    break;
                default:
                    break;
            }

            if (!String.IsNullOrEmpty(filepath) && File.Exists(filepath))
            {
                _upgradeFilePathLoaded = filepath;  
            }

            UpdateUpgradeStatus();
        }
        #endregion

        #region Load/Save BSuF
        /// <summary>
        /// Same flow as BrowseForSus, limited to .bsuf files and using the BSUF dictionary keys.
        /// </summary>
        private void BrowseForBSuf()
        {
            String filepath = "";

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Dictionary[FILE_FILTER_BSUF_BROWSE_DESCRIPTION_DIALOG] + " " + String.Format(FILTERING_FILES_FORMAT, BSUF_ENDING);
            openFileDialog.RestoreDirectory = true;
            openFileDialog.AddExtension = true;
            openFileDialog.AutoUpgradeEnabled = true;
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = false;
            openFileDialog.DefaultExt = BSUF_ENDING;
            openFileDialog.ShowHelp = false;
            openFileDialog.SupportMultiDottedExtensions = false;
            openFileDialog.ValidateNames = true;
            openFileDialog.Title = Dictionary[TITLE_LOAD_BSUF];


            DialogResult result = openFileDialog.ShowDialog(this);
            switch (result)
            {
                case DialogResult.OK:
                    filepath = openFileDialog.FileName;
                    break;
                default:
                    break;
            }

            if (!String.IsNullOrEmpty(filepath) && File.Exists(filepath))
            {
                _upgradeFilePathLoaded = filepath; 
            }

            UpdateUpgradeStatus();
        }

        /// <summary>
        /// The handler the Browse button actually uses: one dialog accepting both .sus and .bsuf,
        /// with a fixed English filter description and the SUS load title. StartUpgrade later picks
        /// the format from the file's extension.
        /// </summary>
        private void BrowseForAll()
        {
            String filepath = "";

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Upgrade files (*.sus;*.bsuf)|*.sus;*.bsuf";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.AddExtension = true;
            openFileDialog.AutoUpgradeEnabled = true;
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = false;
            openFileDialog.DefaultExt = SUF_ENDING;
            openFileDialog.ShowHelp = false;
            openFileDialog.SupportMultiDottedExtensions = false;
            openFileDialog.ValidateNames = true;
            openFileDialog.Title = Dictionary[TITLE_LOAD_SUS];


            DialogResult result = openFileDialog.ShowDialog(this);
            switch (result)
            {
                case DialogResult.OK:
                    filepath = openFileDialog.FileName;
                    break;
                default:
                    break;
            }

            if (!String.IsNullOrEmpty(filepath) && File.Exists(filepath))
            {
                _upgradeFilePathLoaded = filepath;
            }

            UpdateUpgradeStatus();
        }

        /// <summary>
        /// Converts a .bsuf package into an in-memory SUSFile in three steps: read the raw XScript
        /// records, map them to BSufRecordScript objects, then generate one upgrade script per
        /// record. Every failure is reported in a message box and yields null. A missing file
        /// yields null with no message.
        /// </summary>
        private SUSFile HandleConvertBSufToSus(String bSufPath)
        {
            SUSFile susFile = null;
            try
            {
                UInt32 magicNumber = 0;

                if (!File.Exists(bSufPath))
                {
                    return susFile;
                }

                // An empty or unreadable file stops the conversion here. When the read itself
                // failed, LoadBSufData has already shown its own error.
                List<XScriptRecord> xscriptRecords = LoadBSufData(bSufPath, magicNumber);
                if (xscriptRecords == null || xscriptRecords.Count <= 0)
                {
                    throw new Exception("BSuf has no records!");
                }

                // Null here means an unsupported opcode was found and already reported. An empty
                // list means the file held no upgrade record.
                List<BSufRecordScript> bSufRecords = GetBSufRecords(xscriptRecords);
                if (bSufRecords == null || bSufRecords.Count <= 0)
                {
                    throw new Exception("Could not parse any of the records!");
                }

                susFile = new SUSFile();

                susFile = GenerateSusFile(bSufRecords);

                if (susFile == null)
                {
                    throw new Exception("Could not create SUS file!");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BSuf convertion error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return susFile;
        }

        /// <summary>
        /// Returns the raw records, or null after showing a message box when the file is missing or
        /// XScriptMaker.ReadRecords throws. magicNumber is passed through unchanged.
        /// </summary>
        private List<XScriptRecord> LoadBSufData(String path, UInt32 magicNumber)
        {
            List<XScriptRecord> xscriptRecords = null;
            if (!File.Exists(path))
            {
                MessageBox.Show("BSuf could not be loaded!\n\nFailed on: XScriptMaker.Load()", "BSuf error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return xscriptRecords;
            }

            try
            {
                xscriptRecords = XScriptMaker.ReadRecords(path, magicNumber);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BSuf error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                xscriptRecords = null;
            }

            return xscriptRecords;
        }

        /// <summary>
        /// Maps each XScriptRecord to a BSufRecordScript by opcode. It copies length and code,
        /// parses m_Data through a BinaryReader over a MemoryStream, and takes the CRC from the
        /// record's Crc(). Output order follows input order.
        /// </summary>
        private List<BSufRecordScript> GetBSufRecords(List<XScriptRecord> xscriptRecords)
        {
            List<BSufRecordScript> recordsBSuf = new List<BSufRecordScript>();

            List<UInt16> listSupportedOpCodes = SUPPORTED_OP_CODES.ToList<UInt16>();
            int xscriptRecordsCount = xscriptRecords.Count;
            for (int i = 0; i < xscriptRecordsCount; i++)
            {
                BSufRecordScript recordBSuf = null;
                XScriptRecord recordXScript = xscriptRecords[i];
                // Null entries are skipped and leave no gap in the result.
                if(recordXScript==null){
                    continue;
                }
                // One unsupported opcode rejects the whole file: a message names its index and
                // opcode, and null is returned even if earlier records parsed. For example, with
                // UPGRADE at index 0, END at 1 and an unlisted opcode at 2, the message names
                // index 2 and the method returns null.
                if(!listSupportedOpCodes.Contains(recordXScript.m_Code)){
                        MessageBox.Show(String.Format("The record at index {0} is invalid. The opcode {1} is not supported by this application!", i, recordXScript.m_Code), "BSuf record error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        recordsBSuf = null;
                        return recordsBSuf;
                }
                // Only the two upgrade opcodes create an object. OPCODE_END leaves recordBSuf
                // null, so nothing is added for it.
                switch (recordXScript.m_Code)
                {
                    case (ushort)XScriptOpCode.OPCODE_UPGRADE:
                        recordBSuf = new BSufRecordScriptUpgrade();
                        break;
                    case (ushort)XScriptOpCode.OPCODE_UPGRADE_SMART:
                        recordBSuf = new BSufRecordScriptSmartUpgrade();
                        break;
                }

                if (recordBSuf != null)
                {
                    // If ParseData or Crc throws, the whole file is refused with the record's index,
                    // so no upgrade runs with fewer records than the file.
                    try
                    {
                        recordBSuf.Size = recordXScript.m_Len;
                        recordBSuf.Type = recordXScript.m_Code;
                        MemoryStream memory = new MemoryStream(recordXScript.m_Data);
                        BinaryReader binReader = new BinaryReader(memory);
                        binReader.BaseStream.Position = 0;
                        recordBSuf.ParseData(binReader);
                        recordBSuf.Crc = recordXScript.Crc();
                        recordsBSuf.Add(recordBSuf);
                        // Reader and stream are closed after the record is added. Failures while
                        // closing are ignored and do not remove the added record.
                        try
                        {
                            binReader.Close();
                        }
                        catch (Exception ex)
                        {
                        }
                        binReader = null;
                        try
                        {
                            memory.Close();
                        }
                        catch (Exception ex)
                        {
                        }
                        memory = null;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(String.Format("The record at index {0} could not be parsed: {1}", i, ex.Message));
                    }



                }

            }
            return recordsBSuf;
        }

        /// <summary>
        /// Builds a SUSFile holding one DeviceSoftwareUpgradeScript per record, in record order.
        /// Like the parse step it is all-or-nothing: a null record, or a record that produces no
        /// script, throws with its index. HandleConvertBSufToSus turns that exception into a
        /// message box and a null result.
        /// </summary>
        private SUSFile GenerateSusFile(List<BSufRecordScript> records)
        {
            SUSFile susFile = null;
            if (records == null)
            {
                return susFile;
            }
            susFile = new SUSFile();
            int recordsCount = records.Count;
            for (int i = 0; i < recordsCount; i++)
            {
                BSufRecordScript recordBSuf = records[i];
                if (recordBSuf == null)
                {
                    throw new Exception(String.Format("Record index {0} is null! Process aborted", i));
                }
                DeviceSoftwareUpgradeScript upgradescript = recordBSuf.GenerateSusUpgradeScript();
                if (upgradescript == null)
                {
                    throw new Exception(String.Format("Unable to convert record at index {0} to SUS upgrade script! Process aborted", i));
                }
                susFile.SoftwareUpgradeScripts.Add(upgradescript);
            }
            return susFile;
        }

        /// <summary>
        /// Asks for a target path with an overwrite prompt and writes the package through
        /// SUSDataHandler.SaveSUSData. Returns true only when the dialog was confirmed. Exceptions
        /// from the write reach the caller.
        /// </summary>
        private bool SaveSus(SUSFile sus)
        {
            bool saved =false;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "SUS files " + String.Format(FILTERING_FILES_FORMAT, SUF_ENDING);
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.AutoUpgradeEnabled = true;
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.CheckPathExists = false;
            saveFileDialog1.DefaultExt = SUF_ENDING;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.ShowHelp = false;
            saveFileDialog1.SupportMultiDottedExtensions = false;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.Title = "Save Software upgrade script package file";


            DialogResult result = saveFileDialog1.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                String filepath = saveFileDialog1.FileName;
                SUSDataHandler.SaveSUSData(filepath, sus);
                saved = true;
            }
            else
            {
                saved = false;
            }
            return saved;
        }
        #endregion

        #region UpgradeHandlers
        /// <summary>
        /// The Start button toggles. While Dm.FirmwareScriptUpgrader.IsUpgradeRunning() is true it
        /// stops the upgrade; otherwise it starts one with Start left enabled, so the same button
        /// can later stop it. A lost connection is passed to OnNotifyConnectionLost; other
        /// exceptions propagate.
        /// </summary>
        private void HandleUpgradeStartButton()
        {

            try
            {
                if (Dm.FirmwareScriptUpgrader.IsUpgradeRunning())
                {
                    StopUpgrade();
                }
                else
                {
                    StartUpgrade(false);
                }
            }
            catch (SEExceptionConnectionLostException ex)
            {
                if (OnNotifyConnectionLost!=null)
                {
                    OnNotifyConnectionLost();
                }
            }

        }

        /// <summary>
        /// Loads the chosen package, converting a .bsuf by extension, and gathers the product's
        /// comm board and DSP. It then switches the UI into running mode and hands everything to
        /// Dm.FirmwareScriptUpgrader with this view as the notification target. It returns silently
        /// if there is no existing file, no product, or no package could be built.
        /// </summary>
        private void StartUpgrade(bool shouldStartBeDisabled)
        {
            if (String.IsNullOrEmpty(_upgradeFilePathLoaded) || !File.Exists(_upgradeFilePathLoaded))
            {
                return;
            }

            SEProduct selectedDevice = Dm.GetSelectedProduct();
            if (selectedDevice == null)
            {
                return;
            }
            SUSFile susFile = null;
            // The match uses ToLower, so "PKG.BSUF" is converted too. Any other extension, .sus
            // included, is read directly by SUSDataHandler.LoadSUSData.
            if (_upgradeFilePathLoaded.ToLower().EndsWith(".bsuf"))
            {
                try
                {
                    susFile = HandleConvertBSufToSus(_upgradeFilePathLoaded);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

            }
            else
            {
                susFile = SUSDataHandler.LoadSUSData(_upgradeFilePathLoaded);
            }
            if (susFile == null)
            {
                return;
            }
            SEPortia commBoard = selectedDevice.CommBoard;
            SEDSP dspWithPower = null;
            // For products that are not SEPLCAbleDevice the cast throws and dspWithPower stays
            // null, so Action_StartUpgrade receives null for the DSP.
            try
            {
                dspWithPower = ((SEPLCAbleDevice)selectedDevice).GetDSPWithPower();
            }
            catch (Exception ex)
            {
            }

            //UI changes upon upgrade start
            btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Enabled = false;
            // Start now shows its stop text to match the toggle in HandleUpgradeStartButton.
            // Browse stays disabled until NotifyFinished re-enables it.
            btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Text = Dm.Dictionary["btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStartEnd"];

            if (shouldStartBeDisabled)
            {
                btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Enabled = false;
            }

            // Progress, completion and errors come back through the IMimeTroNotifiable
            // methods below, possibly from another thread. Paths.DATA_SOURCE_PATH_UPGRADE is
            // passed along unchanged.
            Dm.FirmwareScriptUpgrader.Action_StartUpgrade(commBoard, dspWithPower, susFile, Paths.DATA_SOURCE_PATH_UPGRADE, this);
        }

        /// <summary>
        /// Order matters: the upgrader is told to stop first. NotifyFinished(true, null) then runs
        /// directly on the UI thread to reset bars and buttons and show the ended-by-user message.
        /// Only after that is the upgrade thread cleared and Start's text set again from the
        /// dictionary.
        /// </summary>
        private void StopUpgrade()
        {
            Dm.FirmwareScriptUpgrader.Action_StopUpgrade();
            NotifyFinished(true, null);
            Dm.FirmwareScriptUpgrader.ClearUpgradeThread();
            btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Text = Dm.Dictionary["btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart"];
        }
        #endregion
        #endregion

        #region Event Handlers
        /// <summary>
        /// Browse always offers both package formats through BrowseForAll.
        /// </summary>
        private void btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse_Click(object sender, EventArgs e)
        {
            BrowseForAll();
        }

        private void btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart_Click(object sender, EventArgs e)
        {
            HandleUpgradeStartButton();
        }

        #endregion

        
        #region IMimeTroNotifiable Implementation
        /// <summary>
        /// Delegate types used only to re-call each notification on the UI thread with the same
        /// arguments.
        /// </summary>
        public delegate void NotifyStartDelegate();
        public delegate void NotifyUpdateStateDelegate(String text, object[] paramsForMessage, int progress, Boolean useDictionary);
        public delegate void NotifyUpgradeDoneNeedToRefreshVersionDelegate();
        public delegate void NotifyFinishedDelegate(Boolean byUser, Exception e);
        public delegate void NotifyStartDataCopyDelegate();
        public delegate void NotifyUpdateDataCopyStateDelegate(String text, object[] paramsForMessage, int progress, Boolean useDictionary);
        public delegate void NotifyEndDataCopyDelegate(Exception e);
        /// <summary>
        /// Every notification first checks InvokeRequired. When called from a worker thread it
        /// re-calls itself on the UI thread through Invoke, which blocks the worker until the UI
        /// work is done, and then returns. Here the UI-thread work raises
        /// OnNotifyUpgradeStatusStart and zeroes both bars.
        /// </summary>
        public void NotifyStart()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NotifyStartDelegate(NotifyStart));
                return;
            }

            if (OnNotifyUpgradeStatusStart != null)
            {
                OnNotifyUpgradeStatusStart();
            }
            StartProgressBarUpgradeTotal();
            StartProgressBarUpgradeData();

        }

        /// <summary>
        /// Drives the overall bar and the status line. With useDictionary, text is a Dictionary
        /// key; otherwise it is literal. Non-null paramsForMessage are formatted in, so "Board {0}
        /// of {1}" with {2, 3} shows "Board 2 of 3". A lookup or format failure leaves the status
        /// line empty but still applies progress, which must be within 0–100.
        /// </summary>
        public void NotifyUpdateState(String text, object[] paramsForMessage, int progress, Boolean useDictionary)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NotifyUpdateStateDelegate(NotifyUpdateState), text, paramsForMessage, progress, useDictionary);
                return;
            }

            String messageToShow = "";
            try
            {
                String userStatus = useDictionary ? Dm.Dictionary[text] : text;
                messageToShow = paramsForMessage == null ? userStatus : String.Format(userStatus, paramsForMessage);
            }
            catch (Exception e)
            {

            }

            SetProgressValueUpgradeTotal(progress);
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = messageToShow;
        }

        /// <summary>
        /// Re-reads the product spec after a board was upgraded and redraws the three version rows
        /// using the same rules as UpdateUI. A change to one copy of that logic has to be repeated
        /// in the other.
        /// </summary>
        public void NotifyUpgradeDoneNeedToRefreshVersion()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NotifyUpgradeDoneNeedToRefreshVersionDelegate(NotifyUpgradeDoneNeedToRefreshVersion));
                return;
            }

            SEProduct currentDevice = Dm.GetSelectedProduct();
            if (currentDevice == null)
            {
                return;
            }
            currentDevice.DataUpdate_Spec(true);
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusCommBoardVersionValue.Text = currentDevice.CommBoard.GetSWVersionString(currentDevice.DataSystemStatus.CommBoardVersion);

            bool deviceTypeIsPlcAble = currentDevice is SEPLCAbleDevice; //Has DSP and module in the Power.
            bool deviceTypeIsInverter = currentDevice is Inverter;    //Has Power.

            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersion.Visible = deviceTypeIsPlcAble;
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Visible = deviceTypeIsPlcAble;
            string stringDeviceVersion = "";

            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersion.Visible =deviceTypeIsInverter;
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Visible = deviceTypeIsInverter;
            string stringPowerVersion = "";

            if (deviceTypeIsPlcAble)
            {
                try
                {
                    SEPLCAbleDevice powerLineModule = (SEPLCAbleDevice)currentDevice;
                    SEDSP dsp = powerLineModule.GetDSPWithPower();
                    SWVersion version = powerLineModule.DataSystemStatusDSP.DigitalBoardVersion;

                    stringDeviceVersion = dsp.GetSWVersionString(version);
                }
                catch (Exception)
                {
                }
            }

            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusDeviceBoardVersionValue.Text= stringDeviceVersion;

            if (deviceTypeIsInverter)
            {
                try
                {
                    Inverter inverterModule = (Inverter)currentDevice;
                    SEInverterDSP inverterDsp = inverterModule.GetInverterDSP();
                     SWVersion version =    inverterModule.DataSystemStatusInverterDSP.PowerBoardVersion;
                     stringPowerVersion = inverterDsp.GetSWVersionPowerString(version);
                }
                catch (Exception)
                {
                }
            }
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusPowerVersionValue.Text= stringPowerVersion;
            
            

            // Refresh plus DoEvents repaint the new versions before control returns to the caller.
            this.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Ends an upgrade, whether it was finished by the upgrader or by StopUpgrade. It picks a
        /// message and icon, resets bars and buttons, refreshes the comm-board identity, clears the
        /// chosen file and asks the host for a full update. Only then does it show the modal
        /// message box, so the screen is already idle behind the dialog.
        /// </summary>
        public void NotifyFinished(Boolean byUser, Exception e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    NotifyFinishedDelegate notifyFinishedDelegate = new NotifyFinishedDelegate(NotifyFinished);
                    this.Invoke(notifyFinishedDelegate, byUser, e);
                    return;
                }

                int numberUpgraded = Dm.FirmwareScriptUpgrader.NumberUpgraded;
                String messageToShow = null;
                String messageHeader = Dm.Dictionary["msgUpgradingCompleteHeader"];
                MessageBoxIcon messageBoxIcon = MessageBoxIcon.Information;

                // Without an exception the outcome is chosen in this order. Stopped by the user
                // gives a warning. Nothing upgraded also gives a warning, with NumberUpgraded 0
                // formatted into msgUpgradingErrorMessage999. Otherwise success shows the count,
                // so 3 is formatted into msgUpgradingCompleteMessage.
                if (e == null)
                {
                    if (byUser)
                    {
                        messageToShow = Dictionary["upgradeEndByUserMessageMessage"];
                        messageHeader = Dm.Dictionary["upgradeEndByUserMessageHeader"];
                        messageBoxIcon = MessageBoxIcon.Warning;
                    }
                    else if (numberUpgraded == 0)
                    {
                        messageToShow = String.Format(Dictionary["msgUpgradingErrorMessage999"], numberUpgraded);
                        messageBoxIcon = MessageBoxIcon.Warning;
                    }
                    else
                    {
                        messageToShow = String.Format(Dm.Dictionary["msgUpgradingCompleteMessage"], numberUpgraded);
                    }
                }
                else
                {
                    messageBoxIcon = MessageBoxIcon.Error;
                    try
                    {
                        // Throwing inside a local try lets the catch clauses below map each
                        // exception type to its own dictionary message. Anything that matches none
                        // of them is written to the console and gets the general message.
                        throw e; //rethrow the exception to see what actually happened
                    }
                    //DO NOT REMOVE! the oreder is importent, because and interface cannot be before the exceptio nthat you can meat, because the exception will be called before the interface
                    catch (SEExceptionUpgradeCommBoardIsNull ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1000"];
                    }
                    catch (SEExceptionUpgradeDeviceTypeDoesNotMatchCommDevicesSupplied ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1001"];
                    }
                    catch (SEExceptionUpgradeSUSFileIsNull ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1002"];
                    }
                    catch (SEExceptionUpgradeNoDeviceToUpgrade ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1003"];
                    }
                    catch (SEExceptionUpgradeCommandNotSupportedException ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1004"];
                    }
                    catch (SEExceptionUpgradeCommandIsNullException ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1005"];
                    }
                    catch (SEExceptionUpgradeNoScriptFound ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1006"];
                    }
                    catch (TimeoutException ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1007"];
                    }
                    catch (SEExceptionCommandNotSupportedException ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1008"];
                    }
                    catch (SEExceptionCommandNackReceived ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1009"];
                    }
                    catch (SEExceptionCommandAckNotReceived ce)
                    {
                        messageToShow = Dictionary["msgUpgradingErrorMessage1010"];
                    }
                    catch (Exception ce)
                    {
                        Console.WriteLine(ce.Message);
                        messageToShow = Dictionary["msgUpgradingErrorMessage1011"];
                    }

                }

                // The bars are reset for every outcome, including errors, so the next upgrade
                // starts from empty bars.
                EndProgressBarUpgradeTotal();
                EndProgressBarUpgradeData();

                if (OnNotifyUpgradeStatusEnd != null)
                {
                    OnNotifyUpgradeStatusEnd();
                }
                // Restores Start's idle text and re-enables Start and Browse. This also undoes the
                // disabling done for a forced upgrade.
                btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Text = Dm.Dictionary[btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Name];
                btnDeviceDataToolsFirmwareUpgradeUpgradeProgressStart.Enabled = true;
                btnDeviceDataToolsFirmwareUpgradeUpgradeProgressBrowse.Enabled = true;

                // With no selected product, the loaded path is kept and no full update is
                // requested.
                SEProduct currentDevice = Dm.GetSelectedProduct();
                if (currentDevice != null)
                {
                    currentDevice.CommBoard.RefreshIdentity();
                    // After this, Start stays enabled but StartUpgrade returns at once until a
                    // file is browsed again or UpdateUpgradeStatus runs.
                    _upgradeFilePathLoaded = null;

                    if (NotifyFullUpdateRequired != null)
                    {
                        NotifyFullUpdateRequired();
                    }
                }

                MessageBox.Show(messageToShow, messageHeader, MessageBoxButtons.OK, messageBoxIcon);
            }
            catch (SEExceptionConnectionLostException ex)
            {
                // A lost connection anywhere in the finishing steps, such as refreshing the
                // identity, skips the message box and is handed to the host instead.
                if (OnNotifyConnectionLost != null)
                {
                    OnNotifyConnectionLost();
                }
            }

        }

        /// <summary>
        /// Data-copy notifications drive the second bar independently of the overall one. Each copy
        /// phase starts from 0 with a blank status line.
        /// </summary>
        public void NotifyStartDataCopy()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NotifyStartDataCopyDelegate(NotifyStartDataCopy));
                return;
            }
            StartProgressBarUpgradeData();
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = "";
        }
        /// <summary>
        /// Same text rules as NotifyUpdateState, but the progress goes to the data-copy bar. Both
        /// methods write the one status label, so the most recent caller's message is what shows.
        /// </summary>
        public void NotifyUpdateDataCopyState(String text, object[] paramsForMessage, int progress, Boolean useDictionary)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NotifyUpdateDataCopyStateDelegate(NotifyUpdateDataCopyState), text, paramsForMessage, progress, useDictionary);
                return;
            }

            String messageToShow = "";
            try
            {
                String userStatus = useDictionary ? Dm.Dictionary[text] : text;
                messageToShow = paramsForMessage == null ? userStatus : String.Format(userStatus, paramsForMessage);
            }
            catch (Exception e)
            {

            }

            SetProgressValueUpgradeData(progress);
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = messageToShow;
        }

        /// <summary>
        /// The exception argument is not inspected. Ending a copy phase only zeroes the data bar
        /// and blanks the status line; errors are reported through NotifyFinished.
        /// </summary>
        public void NotifyEndDataCopy(Exception e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new NotifyEndDataCopyDelegate(NotifyEndDataCopy), e);
                return;
            }

            EndProgressBarUpgradeData();
            lblDeviceDataToolsFirmwareUpgradeUpgradeStatusStatus.Text = "";
        }
        #endregion
    }
}
