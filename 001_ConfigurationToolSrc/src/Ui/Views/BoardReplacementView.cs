/*
 * Drives the board-replacement screen. The technician picks a board type from a list built from
 * the selected product. Save or Load then checks firmware versions and hands the work to
 * Dm.FirmwareBoardReplacer, passing this view as the ISEReplacerNotifiable that receives progress,
 * log lines and ID changes. The replacer call is made straight from the button click on the UI
 * thread, so the progress callbacks pump messages with Application.DoEvents to keep the bars
 * repainting. A background thread, started by UpdateUI and stopped by FinalizeControl, polls
 * whether the power DSP reports it is turned on; that drives the status label and gates both
 * buttons. Log text is kept per board type and swapped when the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ConfigurationTool.Properties;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.DesignItems;
using SelvaVio;
using SelvaVio.BoardReplacement.Base;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Extra;
using BellaZa.Common;

namespace ConfigurationTool.Src.Ui.Views
{
    public class BoardReplacementView : SEUserControl, ISEReplacerNotifiable
    {

        #region Constants

        private const int CHECK_OPTIMIZER_STATUS_THREAD_SLEEP = 4000;
        /// <summary>
        /// Pause in milliseconds between polls in UpdateProductionThreadFunc, so the
        /// ready/turned-on label lags the device by about one second plus the read time.
        /// </summary>
        private const int UPDATE_PRODUCTION_STATUS_THREAD_SLEEP = 1000;

        #endregion Constants

        #region Delegates

        /// <summary>
        /// Signature of OnCommBoardIDChanged; newId is whatever NotifyPortiaIDChanged receives from
        /// the replacer.
        /// </summary>
        public delegate void OnCommBoardIDChangedEventHandler(uint newId);

        #endregion Delegates

        #region Events

        /// <summary>
        /// Raised with both lock flags true by NotifyStart, and relayed unchanged by
        /// seuc_OnStartProgressBar; OnEndProgressBar closes it.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;

        /// <summary>
        /// Carries the translated, formatted message and the progress value built in
        /// NotifyUpdateState.
        /// </summary>
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;

        public event OnEndProgressBarEventHandler OnEndProgressBar;

        /// <summary>
        /// Like the two events below it, this is raised only by the seuc_ relay methods.
        /// </summary>
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;

        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;

        public event OnNotifyNackHandler OnNotifyNack;

        public event OnCommBoardIDChangedEventHandler OnCommBoardIDChanged;

        /// <summary>
        /// Raised with a null argument only after a save or load that ends without an error icon,
        /// just before RefreshUI.
        /// </summary>
        public event OnNotifyRefreshRequiredEventHandler OnNotifyRefreshRequired;

        #endregion Events

        #region Fields

        /// <summary>
        /// Board type whose log is currently in the text box. SelectedIndexChanged files the box
        /// under this key before switching, and IsLoadButtonEnabled asks whether this type is
        /// replaceable.
        /// </summary>
        private SelvaVio.Devices.DeviceType _currentDeviceType;

        /// <summary>
        /// Saved log lines per board type, so switching the combo box keeps each board's log;
        /// emptied on the first UpdateUI after the version check passes.
        /// </summary>
        private Dictionary<SelvaVio.Devices.DeviceType, string[]> _boardReplacementLogs = new Dictionary<SelvaVio.Devices.DeviceType, string[]>(0);

        /// <summary>
        /// Cached turned-on flag of the power DSP, written only by
        /// UpdateBoardReplacementOperationStatus; false when no operating data could be read.
        /// </summary>
        private bool _isTurnedOn;

        /// <summary>
        /// Loop condition for the polling thread; FinalizeControl clears it and UpdateUI sets it
        /// again before starting a new thread.
        /// </summary>
        private bool _shouldUpdateDeviceProductionThreadBeActive = true;

        /// <summary>
        /// Polling thread, or null when none is running; UpdateUI starts one only when this is
        /// null, so repeated UpdateUI calls do not stack threads.
        /// </summary>
        private Thread _thUpdateDeviceProduction;

        #endregion Fields

        #region Designer Fields

        private System.ComponentModel.IContainer components = null;
        private Panel pnlToolsBoardReplacementStatus;
        private Label lblToolsBoardReplacementStatusHeader;
        private Button btnToolsBoardReplacementStatusReplacementLogClear;
        private Label lblToolsBoardReplacementStatusReplacementLog;
        private TextBox txtToolsBoardReplacementStatusReplacementLog;
        private CheckBox chkToolsBoardReplacementStatusReplacementLogAutoScroll;
        private Panel pnlUI;
        private Panel pnlToolsBoardReplacementControl;
        private Button btnToolsBoardReplacementControlAdvancedLoadData;
        private Label lblToolsBoardReplacementControlDeviceToReplace;
        private Button btnToolsBoardReplacementControlAdvancedSaveData;
        private ComboBox cmbToolsBoardReplacementControlDeviceToReplace;
        private Label lblToolsBoardReplacementControlHeader;
        private SEProgressBar pbrEnergy;
        private SEProgressBar pbrParameters;
        private Label lblToolsBoardReplacementStatusEnergyDataProgress;
        private Label lblToolsBoardReplacementStatusParametersProgress;
        private CheckBox chkToolsBoardReplacementStatusEnableLogging;
        private Label lblToolsBoardReplacementStatusHeaderReadyStatus;

        #endregion Designer Fields

        #region Ctor

        /// <summary>
        /// Designer setup only; the product-dependent content is filled in later by UpdateUI.
        /// </summary>
        public BoardReplacementView()
        {
            this.InitializeComponent();
        }

        #endregion Ctor

        #region Private Methods

        /// <summary>
        /// Appends one line by reading Lines, adding to a list and assigning the whole array back,
        /// so the full text is rewritten on every call and the cost grows with the log length.
        /// </summary>
        private void DebugToLog(string message)
        {
            string[] lines = this.txtToolsBoardReplacementStatusReplacementLog.Lines;
            List<string> linesList = lines.ToList();
            linesList.Add(message);

            this.txtToolsBoardReplacementStatusReplacementLog.Lines = linesList.ToArray();
            // Moves the caret to the last character and scrolls to it only when auto scroll is
            // ticked.
            if (this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Checked)
            {
                this.txtToolsBoardReplacementStatusReplacementLog.SelectionStart = this.txtToolsBoardReplacementStatusReplacementLog.TextLength - 1;
                this.txtToolsBoardReplacementStatusReplacementLog.ScrollToCaret();
            }
        }

        /// <summary>
        /// Body of the polling thread. Every UPDATE_PRODUCTION_STATUS_THREAD_SLEEP ms it refreshes
        /// the status through UpdateBoardReplacementOperationStatus, which moves itself to the UI
        /// thread. Exceptions from a failed read are swallowed so one bad poll does not end the
        /// loop; only the flag ends it.
        /// </summary>
        private void UpdateProductionThreadFunc()
        {
            while (this._shouldUpdateDeviceProductionThreadBeActive)
            {
                try
                {
                    this.UpdateBoardReplacementOperationStatus();
                }
                catch (Exception)
                {
                    //ignore all errors
                }
                try
                {
                    Thread.Sleep(UPDATE_PRODUCTION_STATUS_THREAD_SLEEP);
                }
                catch (Exception)
                {
                    //ignore all errors
                }
            }
        }

        /// <summary>
        /// Used with Invoke to rerun UpdateBoardReplacementOperationStatus on the UI thread.
        /// </summary>
        private delegate void UpdateOptimizerDataStatusDelegate();

        private delegate void UpdateProductionStatusDelegate();

        /// <summary>
        /// Reads the turned-on state of the power DSP and reflects it in _isTurnedOn, the status
        /// label and the Save and Load buttons. It can be called from any thread: off the UI thread
        /// it re-enters itself through Invoke, which blocks the poller until the UI thread has run
        /// it.
        /// </summary>
        private void UpdateBoardReplacementOperationStatus()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateOptimizerDataStatusDelegate(this.UpdateBoardReplacementOperationStatus), null);
                return;
            }

            SEProduct selectedProduct = Dm.GetSelectedProduct();
            // Products that are not SEPLCAbleDevice leave _isTurnedOn, the label and the buttons
            // as they were.
            if ((selectedProduct == null) || !(selectedProduct is SEPLCAbleDevice))
            {
                return;
            }

            SEPLCAbleDevice selectedDevice = (SEPLCAbleDevice)selectedProduct;
            DspOperatingData dspOperatingData = selectedDevice.GetDSPWithPower().GetDspOperatingData();
            // Missing operating data counts as turned off.
            this._isTurnedOn = dspOperatingData != null ? dspOperatingData.TurnedOn : false;

            // Turned off shows the COLOR_PRODUCT_STATUS_ONLINE_DATA colour; turned on switches to
            // COLOR_PRODUCT_STATUS_OFFLINE.
            Color colorProductionStatus = DataManager.COLOR_PRODUCT_STATUS_ONLINE_DATA;
            if (this._isTurnedOn)
            {
                colorProductionStatus = DataManager.COLOR_PRODUCT_STATUS_OFFLINE;
            }
            // The text key is the label's Name plus a suffix, e.g.
            // "lblToolsBoardReplacementStatusHeaderReadyStatusTurnedOn" when on and the same name
            // ending in "Ready" when off.
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.Text = this.Dictionary[this.lblToolsBoardReplacementStatusHeaderReadyStatus.Name + (this._isTurnedOn ? "TurnedOn" : "Ready")];
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.ForeColor = colorProductionStatus;

            // Runs last so the buttons use the _isTurnedOn value just written.
            this.UpdateSaveLoadButtons();
        }

        /// <summary>
        /// Runs a save (isSave true) or a load for the board type chosen in the combo box. It
        /// refreshes the turned-on state and refuses while the device is on. It then checks
        /// firmware versions against the replacer minimums and calls the replacer with this view as
        /// listener. Finally it maps success or each known exception to one message box. Each early
        /// return after a version failure shows its own box and skips the final status refresh.
        /// </summary>
        private void StartBoardReplacementProcedure(bool isSave)
        {
            // Refreshes _isTurnedOn first so the check below uses a fresh read rather than the
            // last poll.
            this.UpdateBoardReplacementOperationStatus();
            if (this._isTurnedOn)
            {
                MessageBox.Show(this.Dictionary["brdProgressMessageDeviceIsTurnedOnMessage"], this.Dictionary["brdProgressMessageDeviceIsTurnedOnHeader"], MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            SEProduct selectedProduct = Dm.GetSelectedProduct();
            if (selectedProduct == null)
            {
                return;
            }

            SelvaVio.Devices.DeviceType[] supportedBoardsForReplacement = selectedProduct.GetSupportedDevicesForBoardReplacement();
            // The combo box items were built from this same array in UpdateUI, so the selected
            // index maps straight back to a DeviceType; the product must return the list in the
            // same order both times.
            SelvaVio.Devices.DeviceType boardTypeToReplace = supportedBoardsForReplacement[this.cmbToolsBoardReplacementControlDeviceToReplace.SelectedIndex];
            SelvaVio.Devices.SEPortia commBoard = selectedProduct.CommBoard;
            // dspBoard stays null for products that are not SEPLCAbleDevice.
            SelvaVio.Devices.SEDSP dspBoard = null;
            if (selectedProduct is SEPLCAbleDevice)
            {
                SEPLCAbleDevice selectedDevice = (SEPLCAbleDevice)selectedProduct;
                dspBoard = selectedDevice.GetDSPWithPower();
            }

            string message = null;
            string header = null;
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Information;
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            try
            {
                // Save checks: replacing the comm board needs both the comm board and the DSP at
                // or above their save minimums; any other board type checks the DSP only. Example:
                // a DSP minimum of 3.2.10 with the DSP at 3.1.5 fails, and the box fills its
                // placeholders with 3, 2 and 10.
                if (isSave)
                {
                    if (boardTypeToReplace == SelvaVio.Devices.DeviceType.COMM_BOARD)
                    {
                        SWVersion commBoardMinimumSWVersionForSave = commBoard.GetDeviceReplacerMinimumVersionForSave();
                        SWVersion dspBoardMinimumSWVersionForSave = dspBoard.GetDeviceReplacerMinimumVersionForSave();
                        SWVersion currentCommBoardSWVersion = commBoard.DeviceSWVersion;
                        SWVersion currenDspBoardSWVersion = dspBoard.DeviceSWVersion;
                        bool isCommBoardGoodByVersion = currentCommBoardSWVersion >= commBoardMinimumSWVersionForSave;
                        bool isDspBoardGoodByVersion = currenDspBoardSWVersion >= dspBoardMinimumSWVersionForSave;
                        // A null minimum means no limit; it is tested first, so in that case the
                        // comparison result is ignored.
                        if ((commBoardMinimumSWVersionForSave != null) && !isCommBoardGoodByVersion)
                        {
                            int major = (commBoardMinimumSWVersionForSave != null) ? (int)commBoardMinimumSWVersionForSave.Major : 0;
                            int minor = (commBoardMinimumSWVersionForSave != null) ? (int)commBoardMinimumSWVersionForSave.Minor : 0;
                            int build = (commBoardMinimumSWVersionForSave != null) ? (int)commBoardMinimumSWVersionForSave.Build : 0;
                            header = this.Dictionary["brdProgressMessageErrorSaveTooLowForCommBoardHeader"];
                            message = string.Format(this.Dictionary["brdProgressMessageErrorSaveTooLowForCommBoardMessageByCommBoard"], major, minor, build);
                            icon = MessageBoxIcon.Error;
                            MessageBox.Show(message, header, buttons, icon, defaultButton);
                            return;
                        }
                        if ((dspBoardMinimumSWVersionForSave != null) && !isDspBoardGoodByVersion)
                        {
                            int major = (dspBoardMinimumSWVersionForSave != null) ? (int)dspBoardMinimumSWVersionForSave.Major : 0;
                            int minor = (dspBoardMinimumSWVersionForSave != null) ? (int)dspBoardMinimumSWVersionForSave.Minor : 0;
                            int build = (dspBoardMinimumSWVersionForSave != null) ? (int)dspBoardMinimumSWVersionForSave.Build : 0;
                            // The header stays the comm-board one because the comm board is the
                            // board being replaced; the message key names the DSP as the board
                            // whose firmware is too low.
                            header = this.Dictionary["brdProgressMessageErrorSaveTooLowForCommBoardHeader"];
                            message = string.Format(this.Dictionary["brdProgressMessageErrorSaveTooLowForCommBoardMessageByDspBoard"], major, minor, build);
                            icon = MessageBoxIcon.Error;
                            MessageBox.Show(message, header, buttons, icon, defaultButton);
                            return;
                        }
                    }
                    else
                    {
                        SWVersion dspBoardMinimumSWVersionForSave = dspBoard.GetDeviceReplacerMinimumVersionForSave();
                        SWVersion currenDspBoardSWVersion = dspBoard.DeviceSWVersion;
                        bool isDspBoardGoodByVersion = currenDspBoardSWVersion >= dspBoardMinimumSWVersionForSave;
                        if ((dspBoardMinimumSWVersionForSave != null) && !isDspBoardGoodByVersion)
                        {
                            int major = (dspBoardMinimumSWVersionForSave != null) ? (int)dspBoardMinimumSWVersionForSave.Major : 0;
                            int minor = (dspBoardMinimumSWVersionForSave != null) ? (int)dspBoardMinimumSWVersionForSave.Minor : 0;
                            int build = (dspBoardMinimumSWVersionForSave != null) ? (int)dspBoardMinimumSWVersionForSave.Build : 0;
                            header = this.Dictionary["brdProgressMessageErrorSaveTooLowForDspHeader"];
                            message = string.Format(this.Dictionary["brdProgressMessageErrorSaveTooLowForDspMessageByDspBoard"], major, minor, build);
                            icon = MessageBoxIcon.Error;
                            MessageBox.Show(message, header, buttons, icon, defaultButton);
                            return;
                        }
                    }
                    // Reached only when every check passed. The done message is prepared after the
                    // call returns, so a thrown exception replaces it with an error.
                    Dm.FirmwareBoardReplacer.Action_StartBoardReplacement_Save(commBoard, dspBoard, boardTypeToReplace, this);
                    message = this.Dictionary["brdProgressMessageDoneSaveMessage"];
                    header = this.Dictionary["brdProgressMessageDoneSaveHeader"];
                }
                else
                {
                    // Load checks mirror the save checks but use the minimums from
                    // GetDeviceReplacerMinimumVersionForLoad.
                    if (boardTypeToReplace == SelvaVio.Devices.DeviceType.COMM_BOARD)
                    {
                        SWVersion commBoardMinimumSWVersionForLoad = commBoard.GetDeviceReplacerMinimumVersionForLoad();
                        SWVersion dspBoardMinimumSWVersionForLoad = dspBoard.GetDeviceReplacerMinimumVersionForLoad();
                        SWVersion currentCommBoardSWVersion = commBoard.DeviceSWVersion;
                        SWVersion currenDspBoardSWVersion = dspBoard.DeviceSWVersion;
                        bool isCommBoardGoodByVersion = currentCommBoardSWVersion >= commBoardMinimumSWVersionForLoad;
                        bool isDspBoardGoodByVersion = currenDspBoardSWVersion >= dspBoardMinimumSWVersionForLoad;
                        if ((commBoardMinimumSWVersionForLoad != null) && !isCommBoardGoodByVersion)
                        {
                            int major = (commBoardMinimumSWVersionForLoad != null) ? (int)commBoardMinimumSWVersionForLoad.Major : 0;
                            int minor = (commBoardMinimumSWVersionForLoad != null) ? (int)commBoardMinimumSWVersionForLoad.Minor : 0;
                            int build = (commBoardMinimumSWVersionForLoad != null) ? (int)commBoardMinimumSWVersionForLoad.Build : 0;
                            header = this.Dictionary["brdProgressMessageErrorLoadTooLowForCommBoardHeader"];
                            message = string.Format(this.Dictionary["brdProgressMessageErrorLoadTooLowForCommBoardMessageByCommBoard"], major, minor, build);
                            icon = MessageBoxIcon.Error;
                            MessageBox.Show(message, header, buttons, icon, defaultButton);
                            return;
                        }
                        if ((dspBoardMinimumSWVersionForLoad != null) && !isDspBoardGoodByVersion)
                        {
                            int major = (dspBoardMinimumSWVersionForLoad != null) ? (int)dspBoardMinimumSWVersionForLoad.Major : 0;
                            int minor = (dspBoardMinimumSWVersionForLoad != null) ? (int)dspBoardMinimumSWVersionForLoad.Minor : 0;
                            int build = (dspBoardMinimumSWVersionForLoad != null) ? (int)dspBoardMinimumSWVersionForLoad.Build : 0;
                            // As in the save branch, the header names the comm board being
                            // replaced while the message blames the DSP version.
                            header = this.Dictionary["brdProgressMessageErrorLoadTooLowForCommBoardHeader"];
                            message = string.Format(this.Dictionary["brdProgressMessageErrorLoadTooLowForCommBoardMessageByDspBoard"], major, minor, build);
                            icon = MessageBoxIcon.Error;
                            MessageBox.Show(message, header, buttons, icon, defaultButton);
                            return;
                        }
                    }
                    else
                    {
                        SWVersion dspBoardMinimumSWVersionForLoad = dspBoard.GetDeviceReplacerMinimumVersionForLoad();
                        SWVersion currenDspBoardSWVersion = dspBoard.DeviceSWVersion;
                        bool isDspBoardGoodByVersion = currenDspBoardSWVersion >= dspBoardMinimumSWVersionForLoad;
                        if ((dspBoardMinimumSWVersionForLoad != null) && !isDspBoardGoodByVersion)
                        {
                            int major = (dspBoardMinimumSWVersionForLoad != null) ? (int)dspBoardMinimumSWVersionForLoad.Major : 0;
                            int minor = (dspBoardMinimumSWVersionForLoad != null) ? (int)dspBoardMinimumSWVersionForLoad.Minor : 0;
                            int build = (dspBoardMinimumSWVersionForLoad != null) ? (int)dspBoardMinimumSWVersionForLoad.Build : 0;
                            header = this.Dictionary["brdProgressMessageErrorLoadTooLowForDspHeader"];
                            message = string.Format(this.Dictionary["brdProgressMessageErrorLoadTooLowForDspMessageByDspBoard"], major, minor, build);
                            icon = MessageBoxIcon.Error;
                            MessageBox.Show(message, header, buttons, icon, defaultButton);
                            return;
                        }
                    }
                    // Loading uses the same listener and the same exception-to-message mapping as
                    // saving.
                    Dm.FirmwareBoardReplacer.Action_StartBoardReplacement_Load(commBoard, dspBoard, boardTypeToReplace, this);
                    message = this.Dictionary["brdProgressMessageDoneLoadMessage"];
                    header = this.Dictionary["brdProgressMessageDoneLoadHeader"];
                }
            }
            catch (SEExceptionBoardReplacementPortiaIDForReplacedBoardDoesNotMatchStoredPortiaID)
            {
                // Each catch only picks the message, header and error icon; the box is shown once
                // after the try, so a catch that leaves message null shows nothing.
                message = this.Dictionary["brdProgressMessageErrorPortiaIDNoMatchMessage"];
                header = this.Dictionary["brdProgressMessageErrorPortiaIDNoMatchHeader"];
                icon = MessageBoxIcon.Error;
            }
            catch (SEExceptionBoardReplacementPortiaIDCouldNotBeChanged)
            {
                message = this.Dictionary["brdProgressMessageErrorPortiaIDNoChangedMessage"];
                header = this.Dictionary["brdProgressMessageErrorPortiaIDNoChangedHeader"];
                icon = MessageBoxIcon.Error;
            }
            catch (SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementSave exception)
            {
                // The message is built only when both versions are known; with either one null,
                // message stays null and no box appears. Example: device 2.0.5 and minimum 2.1.0
                // fill the placeholders as "2.0.5" and "2.1.0".
                SWVersion deviceVersion = exception.VersionDevice;
                SWVersion versionMinimum = exception.VersionMinimum;

                if ((deviceVersion != null) && (versionMinimum != null))
                {
                    message = string.Format(this.Dictionary["brdProgressMessageErrorDeviceVersionTooLowForBRDSaveMessage"], string.Format("{0}.{1}.{2}", deviceVersion.Major, deviceVersion.Minor, deviceVersion.Build), string.Format("{0}.{1}.{2}", versionMinimum.Major, versionMinimum.Minor, versionMinimum.Build));
                    header = this.Dictionary["brdProgressMessageErrorDeviceVersionTooLowForBRDSaveHeader"];
                    icon = MessageBoxIcon.Error;
                }
            }
            catch (SEExceptionBoardReplacementDeviceVersionIsTooLowForReplacementLoad exception)
            {
                SWVersion deviceVersion = exception.VersionDevice;
                SWVersion versionMinimum = exception.VersionMinimum;

                if ((deviceVersion != null) && (versionMinimum != null))
                {
                    message = string.Format(this.Dictionary["brdProgressMessageErrorDeviceVersionTooLowForBRDLoadMessage"], string.Format("{0}.{1}.{2}", deviceVersion.Major, deviceVersion.Minor, deviceVersion.Build), string.Format("{0}.{1}.{2}", versionMinimum.Major, versionMinimum.Minor, versionMinimum.Build));
                    header = this.Dictionary["brdProgressMessageErrorDeviceVersionTooLowForBRDLoadHeader"];
                    icon = MessageBoxIcon.Error;
                }
            }
            catch (SEExceptionBoardReplacementDeviceIsNotMarkedAsReplacable)
            {
                message = this.Dictionary["brdProgressMessageErrorDeviceNotReplacableMessage"];
                header = this.Dictionary["brdProgressMessageErrorDeviceNotReplacableHeader"];
                icon = MessageBoxIcon.Error;
            }
            catch (SEExceptionBoardReplacementBrdFileSWTypeDoesNotMatchDeviceToReplace)
            {
                message = this.Dictionary["brdProgressMessageErrorDeviceSWTypeNoMatchBRDSWTypeMessage"];
                header = this.Dictionary["brdProgressMessageErrorDeviceSWTypeNoMatchBRDSWTypeHeader"];
                icon = MessageBoxIcon.Error;
            }
            catch (SEExceptionBoardReplacementBoardSWVersionIsBelowStoredDataSWVersion exception)
            {
                // Here the device's firmware is below the version the stored data was taken from;
                // both are printed as major.minor.build.
                SWVersion deviceVersion = exception.VersionDevice;
                SWVersion brdDataVersion = exception.VersionData;

                if ((deviceVersion != null) && (brdDataVersion != null))
                {
                    message = string.Format(this.Dictionary["brdProgressMessageErrorDeviceVersionDoesNotMatchBRDVersionMessage"], string.Format("{0}.{1}.{2}", deviceVersion.Major, deviceVersion.Minor, deviceVersion.Build), string.Format("{0}.{1}.{2}", brdDataVersion.Major, brdDataVersion.Minor, brdDataVersion.Build));
                    header = this.Dictionary["brdProgressMessageErrorDeviceVersionDoesNotMatchBRDVersionHeader"];
                    icon = MessageBoxIcon.Error;
                }
            }
            catch (SEExceptionCommandNotSupportedException exception)
            {
                // The device type name is itself translated through Dictionary, with the enum name
                // as the key.
                SelvaVio.Devices.DeviceType deviceType = exception.DeviceType;
                SWVersion requiredVersion = exception.RequiredVersion;

                if (requiredVersion != null)
                {
                    message = string.Format(this.Dictionary["brdProgressMessageErrorCommandNotSupportedMessage"], this.Dictionary[deviceType.ToString()], string.Format("{0}.{1}.{2}", requiredVersion.Major, requiredVersion.Minor, requiredVersion.Build));
                    header = this.Dictionary["brdProgressMessageErrorCommandNotSupportedHeader"];
                    icon = MessageBoxIcon.Error;
                }
            }
            catch (SEExceptionCommandNackReceived)
            {
                message = this.Dictionary["brdProgressMessageErrorNackRecievedMessage"];
                header = this.Dictionary["brdProgressMessageErrorNackRecievedHeader"];
                icon = MessageBoxIcon.Error;
            }
            catch (TimeoutException)
            {
                message = this.Dictionary["brdProgressMessageErrorTimeoutMessage"];
                header = this.Dictionary["brdProgressMessageErrorTimeoutHeader"];
                icon = MessageBoxIcon.Error;
            }
            catch (Exception exception)
            {
                // For any other exception, its Message text is looked up as a Dictionary key
                // rather than shown raw.
                message = this.Dictionary[exception.Message];
                header = this.Dictionary["generalMessageErrorHeader"];
                icon = MessageBoxIcon.Error;
            }

            // An icon other than Error means the save or load finished, so listeners are told to
            // refresh and the view refreshes before the box appears.
            if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(header))
            {
                if (icon != MessageBoxIcon.Error)
                {
                    if (this.OnNotifyRefreshRequired != null) this.OnNotifyRefreshRequired(null);
                    this.RefreshUI(selectedProduct);
                }

                MessageBox.Show(message, header, buttons, icon, defaultButton);
            }
            // Runs after the box closes, so the status label and buttons reflect the device state
            // after the operation.
            this.UpdateBoardReplacementOperationStatus();
        }

        /// <summary>
        /// Sets both buttons from the current _isTurnedOn; UpdateBoardReplacementOperationStatus
        /// calls this, so every poll re-evaluates them.
        /// </summary>
        private void UpdateSaveLoadButtons()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();

            this.btnToolsBoardReplacementControlAdvancedSaveData.Enabled = this.IsSaveButtonEnabled(selectedProduct);
            this.btnToolsBoardReplacementControlAdvancedLoadData.Enabled = this.IsLoadButtonEnabled(selectedProduct);
        }

        private bool IsSaveButtonEnabled(SEProduct selectedProduct)
        {
            return !this._isTurnedOn;
        }

        private bool IsLoadButtonEnabled(SEProduct selectedProduct)
        {
            // Load needs more than save: the device off, the CommManager connection not remote,
            // and the product marking _currentDeviceType as replaceable.
            return (!this._isTurnedOn) && (!Dm.CommManager.ConnectedRemotely.Value) && (selectedProduct.IsBoardReplacable(this._currentDeviceType));
        }

        #endregion Private Methods

        #region ISEReplacerNotifiable Implementations

        /// <summary>
        /// Called by the replacer when work begins. It raises OnStartProgressBar with both lock
        /// flags and disables the control panel, so neither a button nor the board list can start a
        /// second run; the status panel stays usable.
        /// </summary>
        public void NotifyStart()
        {
            if (this.OnStartProgressBar != null) this.OnStartProgressBar(true, true);
            this.pnlUI.Enabled = true;
            this.pnlToolsBoardReplacementControl.Enabled = false;
            this.pnlToolsBoardReplacementStatus.Enabled = true;
        }

        /// <summary>
        /// Translates the text key and every string argument through Dictionary, keeps other
        /// arguments as they are, formats, and raises OnUpdateProgressBar. Example: a key
        /// translated to "Reading {0} of {1}" with arguments 3 and 10 gives "Reading 3 of 10".
        /// </summary>
        public void NotifyUpdateState(string text, object[] paramsForMessage, int progress)
        {
            string textTranslated = this.Dictionary[text];

            object[] paramsForMessageTranslated = null;
            if (paramsForMessage != null)
            {
                List<object> paramsForMessageList = new List<object>(0);
                foreach (object obj in paramsForMessage)
                {
                    if (obj is string)
                    {
                        paramsForMessageList.Add(this.Dictionary[(string)obj]);
                    }
                    else
                    {
                        paramsForMessageList.Add(obj);
                    }
                }
                paramsForMessageTranslated = paramsForMessageList.ToArray();
            }
            else
            {
                paramsForMessageTranslated = paramsForMessage;
            }

            // string.Format runs only when there are arguments, so a translation containing braces
            // is passed through unformatted when there are none.
            string msg = (paramsForMessage != null) ? string.Format(textTranslated, paramsForMessageTranslated) : textTranslated;

            if (this.OnUpdateProgressBar != null) this.OnUpdateProgressBar(msg, progress);
        }

        /// <summary>
        /// Undoes NotifyStart: it closes the main progress bar with unlock and re-enables the
        /// control panel.
        /// </summary>
        public void NotifyFinished()
        {
            if (this.OnEndProgressBar != null) this.OnEndProgressBar(true);
            this.pnlUI.Enabled = true;
            this.pnlToolsBoardReplacementControl.Enabled = true;
            this.pnlToolsBoardReplacementStatus.Enabled = true;
        }

        /// <summary>
        /// Appends one line prefixed with the local time as day/month/year then
        /// hour:minute:second:milliseconds, each zero-padded, e.g. 9 ms prints as 009. Assigning
        /// Lines raises TextChanged, whose handler scrolls to the end.
        /// </summary>
        public void NotifyLog(string message)
        {
            string[] lines = this.txtToolsBoardReplacementStatusReplacementLog.Lines;
            // A null Lines value is treated as an empty log.
            List<string> linesList = (lines != null) ? lines.ToList() : new List<string>(0);

            DateTime now = DateTime.Now;
            string timeStr = string.Format("[{0:00}/{1:00}/{2:0000} {3:00}:{4:00}:{5:00}:{6:000}] - ", now.Day, now.Month, now.Year, now.Hour, now.Minute, now.Second, now.Millisecond);

            linesList.Add(timeStr + message);

            this.txtToolsBoardReplacementStatusReplacementLog.Lines = linesList.ToArray();
        }

        /// <summary>
        /// Relays the new comm board ID from the replacer to OnCommBoardIDChanged subscribers.
        /// </summary>
        public void NotifyPortiaIDChanged(uint newId)
        {
            if (this.OnCommBoardIDChanged != null) this.OnCommBoardIDChanged(newId);
        }

        #endregion ISEReplacerNotifiable Implementations

        #region Ui Updates

        /// <summary>
        /// Resets the parameters bar to a 0 to 100 range and enables it; DoEvents lets the form
        /// repaint while the replacement call holds the UI thread.
        /// </summary>
        public void NotifyStartParams()
        {
            this.pbrParameters.Minimum = 0;
            this.pbrParameters.Maximum = 100;
            this.pbrParameters.Value = 0;
            this.pbrParameters.BarText = "";
            this.pbrParameters.Enabled = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Same translation and formatting as NotifyUpdateState, but the result goes into the
        /// parameters bar text, with the given progress, instead of an event.
        /// </summary>
        public void NotifyUpdateStateParams(string text, object[] paramsForMessage, int progress)
        {
            string textTranslated = this.Dictionary[text];

            string msg = "";
            if (paramsForMessage != null)
            {
                List<object> paramsForMessageList = new List<object>(0);
                foreach (object obj in paramsForMessage)
                {
                    object toAdd = obj;
                    if (toAdd is string)
                    {
                        toAdd = this.Dictionary[toAdd.ToString()];
                    }
                    paramsForMessageList.Add(toAdd);
                }
                msg = string.Format(textTranslated, paramsForMessageList.ToArray());
            }
            else
            {
                msg = textTranslated;
            }

            this.pbrParameters.Value = progress;
            this.pbrParameters.BarText = msg;
            Application.DoEvents();
        }

        /// <summary>
        /// Clears and disables the parameters bar once the replacer ends the parameter stage.
        /// </summary>
        public void NotifyFinishedParams()
        {
            this.pbrParameters.Value = 0;
            this.pbrParameters.BarText = "";
            this.pbrParameters.Enabled = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Energy counterpart of NotifyStartParams; the energy bar is visible only while the first
        /// entry of the board list is selected.
        /// </summary>
        public void NotifyStartEnergy()
        {
            this.pbrEnergy.Minimum = 0;
            this.pbrEnergy.Maximum = 100;
            this.pbrEnergy.Value = 0;
            this.pbrEnergy.BarText = "";
            this.pbrEnergy.Enabled = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Energy counterpart of NotifyUpdateStateParams, writing to pbrEnergy.
        /// </summary>
        public void NotifyUpdateStateEnergy(string text, object[] paramsForMessage, int progress)
        {
            string textTranslated = this.Dictionary[text];

            string msg = "";
            if (paramsForMessage != null)
            {
                List<object> paramsForMessageList = new List<object>(0);
                foreach (object obj in paramsForMessage)
                {
                    object toAdd = obj;
                    if (toAdd is string)
                    {
                        toAdd = this.Dictionary[toAdd.ToString()];
                    }
                    paramsForMessageList.Add(toAdd);
                }
                msg = string.Format(textTranslated, paramsForMessageList.ToArray());
            }
            else
            {
                msg = textTranslated;
            }

            this.pbrEnergy.Value = progress;
            this.pbrEnergy.BarText = msg;
            Application.DoEvents();
        }

        public void NotifyFinishedEnergy()
        {
            // Clears and disables the energy bar.
            this.pbrEnergy.Value = 0;
            this.pbrEnergy.BarText = "";
            this.pbrEnergy.Enabled = false;
            Application.DoEvents();
        }

        #endregion Ui Updates


        #region SEUserControl Implementation

        /// <summary>
        /// This and the other overrides that only call the base add no behaviour of their own.
        /// </summary>
        protected override SWVersion GetMinimumVersionToUse()
        {
            return base.GetMinimumVersionToUse();
        }

        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);
        }

        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
        }

        public override void ClearUI()
        {
            base.ClearUI();
        }

        /// <summary>
        /// Every caption is looked up in Dictionary by the control's Name, so renaming a control in
        /// the designer also changes its text key.
        /// </summary>
        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            this.lblToolsBoardReplacementControlHeader.Text = this.Dictionary[this.lblToolsBoardReplacementControlHeader.Name];
            this.lblToolsBoardReplacementControlDeviceToReplace.Text = this.Dictionary[this.lblToolsBoardReplacementControlDeviceToReplace.Name];
            this.btnToolsBoardReplacementControlAdvancedSaveData.Text = this.Dictionary[this.btnToolsBoardReplacementControlAdvancedSaveData.Name];
            this.btnToolsBoardReplacementControlAdvancedLoadData.Text = this.Dictionary[this.btnToolsBoardReplacementControlAdvancedLoadData.Name];

            this.lblToolsBoardReplacementStatusHeader.Text = this.Dictionary[this.lblToolsBoardReplacementStatusHeader.Name];
            this.lblToolsBoardReplacementStatusParametersProgress.Text = this.Dictionary[this.lblToolsBoardReplacementStatusParametersProgress.Name];
            this.lblToolsBoardReplacementStatusEnergyDataProgress.Text = this.Dictionary[this.lblToolsBoardReplacementStatusEnergyDataProgress.Name];
            this.lblToolsBoardReplacementStatusReplacementLog.Text = this.Dictionary[this.lblToolsBoardReplacementStatusReplacementLog.Name];
            this.chkToolsBoardReplacementStatusEnableLogging.Text = this.Dictionary[this.chkToolsBoardReplacementStatusEnableLogging.Name];
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Text = this.Dictionary[this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Name];
            this.btnToolsBoardReplacementStatusReplacementLogClear.Text = this.Dictionary[this.btnToolsBoardReplacementStatusReplacementLogClear.Name];
        }

        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        /// <summary>
        /// Does nothing further when IsOkByVersion is false. Otherwise it rebuilds the board list
        /// from the product and selects the first entry, which raises SelectedIndexChanged and
        /// swaps the log. It then refreshes the status and starts the polling thread if none runs.
        /// </summary>
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            if (!this.IsOkByVersion)
            {
                return;
            }

            // WasScreenUpdatedOnce makes this clear happen once, so later UpdateUI calls keep the
            // saved logs.
            if (!this.WasScreenUpdatedOnce)
            {
                this._boardReplacementLogs.Clear();
                this.WasScreenUpdatedOnce = true;
            }

            this.cmbToolsBoardReplacementControlDeviceToReplace.Items.Clear();
            SelvaVio.Devices.DeviceType[] supportedDevicesForReplacement = selectedProduct.GetSupportedDevicesForBoardReplacement();
            foreach (SelvaVio.Devices.DeviceType deviceType in supportedDevicesForReplacement)
            {
                this.cmbToolsBoardReplacementControlDeviceToReplace.Items.Add(this.Dictionary[deviceType.ToString()]);
            }

            // Set before the selection, so SelectedIndexChanged files the box's current lines
            // under COMM_BOARD.
            this._currentDeviceType = SelvaVio.Devices.DeviceType.COMM_BOARD;
            // The product must list at least one board type; with an empty list, index 0 is out of
            // range.
            this.cmbToolsBoardReplacementControlDeviceToReplace.SelectedIndex = 0;

            this.UpdateBoardReplacementOperationStatus();

            if (this._thUpdateDeviceProduction == null)
            {
                this._thUpdateDeviceProduction = new Thread(this.UpdateProductionThreadFunc);
                // IsBackground lets the process exit without waiting for this thread.
                this._thUpdateDeviceProduction.IsBackground = true;
                this._thUpdateDeviceProduction.Name = "Thread Update Device Production Status For Board Replacement Screen";
                this._thUpdateDeviceProduction.Priority = ThreadPriority.Normal;

                this._shouldUpdateDeviceProductionThreadBeActive = true;
                this._thUpdateDeviceProduction.Start();
            }
        }
        
        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);
        }

        /// <summary>
        /// Stops polling: it clears the loop flag, aborts the thread while ignoring any exception
        /// from Abort, and drops the reference so the next UpdateUI starts a fresh thread.
        /// </summary>
        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);

            if (this._thUpdateDeviceProduction != null)
            {
                this._shouldUpdateDeviceProductionThreadBeActive = false;
                try
                {
                    this._thUpdateDeviceProduction.Abort();
                }
                catch (Exception)
                {
                    //ignore all errors
                }
                this._thUpdateDeviceProduction = null;
            }
        }

        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);
        }

        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
        }

        #endregion SEUserControl Implementation


        #region Events Handling

        #region Feedback Events

        /// <summary>
        /// The seuc_ handlers relay feedback events unchanged to this view's subscribers and raise
        /// nothing when none are attached.
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            if (this.OnStartProgressBar != null) this.OnStartProgressBar(withLockMain, withLockTabs);
        }

        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            if (this.OnUpdateProgressBar != null) this.OnUpdateProgressBar(text, value);
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (this.OnEndProgressBar != null) this.OnEndProgressBar(withUnLock);
        }

        private void seuc_OnNotifyTimeout()
        {
            if (this.OnNotifyTimeout != null) this.OnNotifyTimeout();
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            if (this.OnNotifyAckNotReceived != null) this.OnNotifyAckNotReceived();
        }

        private void seuc_OnNotifyNack()
        {
            if (this.OnNotifyNack != null) this.OnNotifyNack();
        }

        #endregion Feedback Events

        #region Ui Events

        /// <summary>
        /// Swaps the log when the board type changes: it files the box under the old
        /// _currentDeviceType, clears it, loads any lines stored for the new type, then makes the
        /// new type current. An empty box does not overwrite the stored entry, so lines stored
        /// earlier for that type come back when it is selected again.
        /// </summary>
        private void cmbToolsBoardReplacementControlDeviceToReplace_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] lines = this.txtToolsBoardReplacementStatusReplacementLog.Lines;
            if ((lines != null) && (lines.Length > 0))
            {
                if (this._boardReplacementLogs.ContainsKey(this._currentDeviceType))
                {
                    this._boardReplacementLogs[this._currentDeviceType] = this.txtToolsBoardReplacementStatusReplacementLog.Lines;
                }
                else
                {
                    this._boardReplacementLogs.Add(this._currentDeviceType, this.txtToolsBoardReplacementStatusReplacementLog.Lines);
                }
            }

            this.txtToolsBoardReplacementStatusReplacementLog.Clear();

            // The selected index maps into the product's supported list, the same array UpdateUI
            // filled the items from.
            SelvaVio.Devices.DeviceType[] supportedBoardsForReplacement = Dm.GetSelectedProduct().GetSupportedDevicesForBoardReplacement();
            SelvaVio.Devices.DeviceType boardTypeToReplace = supportedBoardsForReplacement[this.cmbToolsBoardReplacementControlDeviceToReplace.SelectedIndex];

            string[] logs = null;
            if (this._boardReplacementLogs.ContainsKey(boardTypeToReplace))
            {
                logs = this._boardReplacementLogs[boardTypeToReplace];
            }

            if (logs != null)
            {
                this.txtToolsBoardReplacementStatusReplacementLog.Lines = logs;

                if (this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Checked)
                {
                    this.txtToolsBoardReplacementStatusReplacementLog.SelectionStart = this.txtToolsBoardReplacementStatusReplacementLog.TextLength - 1;
                    this.txtToolsBoardReplacementStatusReplacementLog.ScrollToCaret();
                }
            }

            // Updated only after the old log is filed, because the filing step keys on the
            // previous type.
            this._currentDeviceType = supportedBoardsForReplacement[this.cmbToolsBoardReplacementControlDeviceToReplace.SelectedIndex];

            // Only the first entry in the list shows the energy bar and its label.
            bool isDsp = (this.cmbToolsBoardReplacementControlDeviceToReplace.SelectedIndex == 0);
            this.pbrEnergy.Visible = isDsp;
            this.lblToolsBoardReplacementStatusEnergyDataProgress.Visible = isDsp;

            // Refreshes the buttons because enabling Load depends on the new _currentDeviceType.
            this.UpdateBoardReplacementOperationStatus();
        }

        private void btnToolsBoardReplacementControlAdvancedSaveData_Click(object sender, EventArgs e)
        {
            this.StartBoardReplacementProcedure(true);
        }

        private void btnToolsBoardReplacementControlAdvancedLoadData_Click(object sender, EventArgs e)
        {
            this.StartBoardReplacementProcedure(false);
        }

        private void btnToolsBoardReplacementStatusReplacementLogClear_Click(object sender, EventArgs e)
        {
            this.txtToolsBoardReplacementStatusReplacementLog.Clear();
        }

        private void chkToolsBoardReplacementStatusReplacementLogAutoScroll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Checked)
            {
                // Math.Max keeps SelectionStart at 0 for an empty box, e.g. TextLength 0 gives 0
                // rather than -1.
                this.txtToolsBoardReplacementStatusReplacementLog.SelectionStart = Math.Max(this.txtToolsBoardReplacementStatusReplacementLog.TextLength - 1, 0);
                this.txtToolsBoardReplacementStatusReplacementLog.ScrollToCaret();
            }
        }

        #region Logging

        /// <summary>
        /// Mirrors the check box into the replacer's WithLogging and enables the log area with it;
        /// the designer starts the log controls disabled and this box unchecked.
        /// </summary>
        private void chkToolsBoardReplacementStatusEnableLogging_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = this.chkToolsBoardReplacementStatusEnableLogging.Checked;
            Dm.FirmwareBoardReplacer.WithLogging = isChecked;
            this.lblToolsBoardReplacementStatusReplacementLog.Enabled = isChecked;
            this.txtToolsBoardReplacementStatusReplacementLog.Enabled = isChecked;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Enabled = isChecked;
            this.btnToolsBoardReplacementStatusReplacementLogClear.Enabled = isChecked;
        }

        /// <summary>
        /// Runs on every text change, including whole-array writes from NotifyLog and from the log
        /// swap, so the box scrolls to its end whenever it holds text.
        /// </summary>
        private void txtToolsBoardReplacementStatusReplacementLog_TextChanged(object sender, EventArgs e)
        {
            if (this.txtToolsBoardReplacementStatusReplacementLog.TextLength > 0)
            {
                this.txtToolsBoardReplacementStatusReplacementLog.SelectionStart = Math.Max(this.txtToolsBoardReplacementStatusReplacementLog.TextLength - 1, 0);
                this.txtToolsBoardReplacementStatusReplacementLog.ScrollToCaret();
            }
        }

        #endregion Logging

        #endregion Ui Events

        #endregion Events Handling

        #region Designer

        /// <summary>
        /// Disposes the designer components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the control panel with the board list and the Save and Load buttons
        /// sits on the left, and the status panel with both progress bars and the log sits on the
        /// right. The ready label sits on pnlUI below the control panel. The bars, the log controls
        /// and auto scroll start disabled, and auto scroll starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlToolsBoardReplacementStatus = new Panel();
            this.chkToolsBoardReplacementStatusEnableLogging = new CheckBox();
            this.pbrEnergy = new SEProgressBar();
            this.pbrParameters = new SEProgressBar();
            this.lblToolsBoardReplacementStatusEnergyDataProgress = new Label();
            this.lblToolsBoardReplacementStatusParametersProgress = new Label();
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll = new CheckBox();
            this.btnToolsBoardReplacementStatusReplacementLogClear = new Button();
            this.lblToolsBoardReplacementStatusReplacementLog = new Label();
            this.txtToolsBoardReplacementStatusReplacementLog = new TextBox();
            this.lblToolsBoardReplacementStatusHeader = new Label();
            this.lblToolsBoardReplacementStatusHeaderReadyStatus = new Label();
            this.pnlUI = new Panel();
            this.pnlToolsBoardReplacementControl = new Panel();
            this.btnToolsBoardReplacementControlAdvancedLoadData = new Button();
            this.lblToolsBoardReplacementControlDeviceToReplace = new Label();
            this.btnToolsBoardReplacementControlAdvancedSaveData = new Button();
            this.cmbToolsBoardReplacementControlDeviceToReplace = new ComboBox();
            this.lblToolsBoardReplacementControlHeader = new Label();
            this.pnlToolsBoardReplacementStatus.SuspendLayout();
            this.pnlUI.SuspendLayout();
            this.pnlToolsBoardReplacementControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlToolsBoardReplacementStatus
            // 
            this.pnlToolsBoardReplacementStatus.BackgroundImage = Resources.background_Settings4;
            this.pnlToolsBoardReplacementStatus.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.chkToolsBoardReplacementStatusEnableLogging);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.pbrEnergy);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.pbrParameters);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.lblToolsBoardReplacementStatusEnergyDataProgress);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.lblToolsBoardReplacementStatusParametersProgress);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.chkToolsBoardReplacementStatusReplacementLogAutoScroll);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.btnToolsBoardReplacementStatusReplacementLogClear);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.lblToolsBoardReplacementStatusReplacementLog);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.txtToolsBoardReplacementStatusReplacementLog);
            this.pnlToolsBoardReplacementStatus.Controls.Add(this.lblToolsBoardReplacementStatusHeader);
            this.pnlToolsBoardReplacementStatus.Location = new Point(301, 1);
            this.pnlToolsBoardReplacementStatus.Name = "pnlToolsBoardReplacementStatus";
            this.pnlToolsBoardReplacementStatus.Size = new Size(433, 305);
            this.pnlToolsBoardReplacementStatus.TabIndex = 7;
            // 
            // chkToolsBoardReplacementStatusEnableLogging
            // 
            this.chkToolsBoardReplacementStatusEnableLogging.AutoSize = true;
            this.chkToolsBoardReplacementStatusEnableLogging.BackColor = Color.Transparent;
            this.chkToolsBoardReplacementStatusEnableLogging.Location = new Point(326, 121);
            this.chkToolsBoardReplacementStatusEnableLogging.Name = "chkToolsBoardReplacementStatusEnableLogging";
            this.chkToolsBoardReplacementStatusEnableLogging.RightToLeft = RightToLeft.Yes;
            this.chkToolsBoardReplacementStatusEnableLogging.Size = new Size(96, 17);
            this.chkToolsBoardReplacementStatusEnableLogging.TabIndex = 17;
            this.chkToolsBoardReplacementStatusEnableLogging.Text = "Enable logging";
            this.chkToolsBoardReplacementStatusEnableLogging.UseVisualStyleBackColor = false;
            this.chkToolsBoardReplacementStatusEnableLogging.CheckedChanged += new EventHandler(this.chkToolsBoardReplacementStatusEnableLogging_CheckedChanged);
            // 
            // pbrEnergy
            // 
            this.pbrEnergy.BackColor = Color.Transparent;
            this.pbrEnergy.BarText = "";
            this.pbrEnergy.Enabled = false;
            this.pbrEnergy.Location = new Point(87, 73);
            this.pbrEnergy.Maximum = 100;
            this.pbrEnergy.Minimum = 0;
            this.pbrEnergy.Name = "pbrEnergy";
            this.pbrEnergy.Size = new Size(335, 22);
            this.pbrEnergy.TabIndex = 16;
            this.pbrEnergy.Value = 0;
            // 
            // pbrParameters
            // 
            this.pbrParameters.BackColor = Color.Transparent;
            this.pbrParameters.BarText = "";
            this.pbrParameters.Enabled = false;
            this.pbrParameters.Location = new Point(87, 43);
            this.pbrParameters.Maximum = 100;
            this.pbrParameters.Minimum = 0;
            this.pbrParameters.Name = "pbrParameters";
            this.pbrParameters.Size = new Size(335, 22);
            this.pbrParameters.TabIndex = 15;
            this.pbrParameters.Value = 0;
            // 
            // lblToolsBoardReplacementStatusEnergyDataProgress
            // 
            this.lblToolsBoardReplacementStatusEnergyDataProgress.AutoSize = true;
            this.lblToolsBoardReplacementStatusEnergyDataProgress.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementStatusEnergyDataProgress.Location = new Point(8, 78);
            this.lblToolsBoardReplacementStatusEnergyDataProgress.Name = "lblToolsBoardReplacementStatusEnergyDataProgress";
            this.lblToolsBoardReplacementStatusEnergyDataProgress.Size = new Size(70, 13);
            this.lblToolsBoardReplacementStatusEnergyDataProgress.TabIndex = 14;
            this.lblToolsBoardReplacementStatusEnergyDataProgress.Text = "Energy  data:";
            // 
            // lblToolsBoardReplacementStatusParametersProgress
            // 
            this.lblToolsBoardReplacementStatusParametersProgress.AutoSize = true;
            this.lblToolsBoardReplacementStatusParametersProgress.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementStatusParametersProgress.Location = new Point(8, 49);
            this.lblToolsBoardReplacementStatusParametersProgress.Name = "lblToolsBoardReplacementStatusParametersProgress";
            this.lblToolsBoardReplacementStatusParametersProgress.Size = new Size(63, 13);
            this.lblToolsBoardReplacementStatusParametersProgress.TabIndex = 13;
            this.lblToolsBoardReplacementStatusParametersProgress.Text = "Parameters:";
            // 
            // chkToolsBoardReplacementStatusReplacementLogAutoScroll
            // 
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.AutoSize = true;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.BackColor = Color.Transparent;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Checked = true;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.CheckState = CheckState.Checked;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Enabled = false;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Location = new Point(237, 280);
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Name = "chkToolsBoardReplacementStatusReplacementLogAutoScroll";
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Size = new Size(75, 17);
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.TabIndex = 12;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.Text = "Auto scroll";
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.UseVisualStyleBackColor = false;
            this.chkToolsBoardReplacementStatusReplacementLogAutoScroll.CheckedChanged += new EventHandler(this.chkToolsBoardReplacementStatusReplacementLogAutoScroll_CheckedChanged);
            // 
            // btnToolsBoardReplacementStatusReplacementLogClear
            // 
            this.btnToolsBoardReplacementStatusReplacementLogClear.Enabled = false;
            this.btnToolsBoardReplacementStatusReplacementLogClear.Location = new Point(341, 276);
            this.btnToolsBoardReplacementStatusReplacementLogClear.Name = "btnToolsBoardReplacementStatusReplacementLogClear";
            this.btnToolsBoardReplacementStatusReplacementLogClear.Size = new Size(82, 23);
            this.btnToolsBoardReplacementStatusReplacementLogClear.TabIndex = 11;
            this.btnToolsBoardReplacementStatusReplacementLogClear.Text = "Clear";
            this.btnToolsBoardReplacementStatusReplacementLogClear.UseVisualStyleBackColor = true;
            this.btnToolsBoardReplacementStatusReplacementLogClear.Click += new EventHandler(this.btnToolsBoardReplacementStatusReplacementLogClear_Click);
            // 
            // lblToolsBoardReplacementStatusReplacementLog
            // 
            this.lblToolsBoardReplacementStatusReplacementLog.AutoSize = true;
            this.lblToolsBoardReplacementStatusReplacementLog.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementStatusReplacementLog.Enabled = false;
            this.lblToolsBoardReplacementStatusReplacementLog.Location = new Point(8, 125);
            this.lblToolsBoardReplacementStatusReplacementLog.Name = "lblToolsBoardReplacementStatusReplacementLog";
            this.lblToolsBoardReplacementStatusReplacementLog.Size = new Size(94, 13);
            this.lblToolsBoardReplacementStatusReplacementLog.TabIndex = 10;
            this.lblToolsBoardReplacementStatusReplacementLog.Text = "Replacement Log:";
            // 
            // txtToolsBoardReplacementStatusReplacementLog
            // 
            this.txtToolsBoardReplacementStatusReplacementLog.Enabled = false;
            this.txtToolsBoardReplacementStatusReplacementLog.Location = new Point(10, 141);
            this.txtToolsBoardReplacementStatusReplacementLog.Multiline = true;
            this.txtToolsBoardReplacementStatusReplacementLog.Name = "txtToolsBoardReplacementStatusReplacementLog";
            this.txtToolsBoardReplacementStatusReplacementLog.ReadOnly = true;
            this.txtToolsBoardReplacementStatusReplacementLog.ScrollBars = ScrollBars.Vertical;
            this.txtToolsBoardReplacementStatusReplacementLog.Size = new Size(412, 129);
            this.txtToolsBoardReplacementStatusReplacementLog.TabIndex = 8;
            this.txtToolsBoardReplacementStatusReplacementLog.TextChanged += new EventHandler(this.txtToolsBoardReplacementStatusReplacementLog_TextChanged);
            // 
            // lblToolsBoardReplacementStatusHeader
            // 
            this.lblToolsBoardReplacementStatusHeader.AutoSize = true;
            this.lblToolsBoardReplacementStatusHeader.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementStatusHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsBoardReplacementStatusHeader.ForeColor = Color.Black;
            this.lblToolsBoardReplacementStatusHeader.Location = new Point(4, 8);
            this.lblToolsBoardReplacementStatusHeader.Name = "lblToolsBoardReplacementStatusHeader";
            this.lblToolsBoardReplacementStatusHeader.Size = new Size(202, 20);
            this.lblToolsBoardReplacementStatusHeader.TabIndex = 7;
            this.lblToolsBoardReplacementStatusHeader.Text = "Board Replacement Status";
            // 
            // lblToolsBoardReplacementStatusHeaderReadyStatus
            // 
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.ForeColor = Color.Lime;
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.Location = new Point(14, 263);
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.Name = "lblToolsBoardReplacementStatusHeaderReadyStatus";
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.Size = new Size(273, 20);
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.TabIndex = 18;
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.Text = "Ready";
            this.lblToolsBoardReplacementStatusHeaderReadyStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlUI
            // 
            this.pnlUI.Controls.Add(this.lblToolsBoardReplacementStatusHeaderReadyStatus);
            this.pnlUI.Controls.Add(this.pnlToolsBoardReplacementControl);
            this.pnlUI.Controls.Add(this.pnlToolsBoardReplacementStatus);
            this.pnlUI.Dock = DockStyle.Fill;
            this.pnlUI.Location = new Point(0, 0);
            this.pnlUI.Name = "pnlUI";
            this.pnlUI.Size = new Size(747, 315);
            this.pnlUI.TabIndex = 9;
            // 
            // pnlToolsBoardReplacementControl
            // 
            this.pnlToolsBoardReplacementControl.BackgroundImage = Resources.background_Status4;
            this.pnlToolsBoardReplacementControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlToolsBoardReplacementControl.Controls.Add(this.btnToolsBoardReplacementControlAdvancedLoadData);
            this.pnlToolsBoardReplacementControl.Controls.Add(this.lblToolsBoardReplacementControlDeviceToReplace);
            this.pnlToolsBoardReplacementControl.Controls.Add(this.btnToolsBoardReplacementControlAdvancedSaveData);
            this.pnlToolsBoardReplacementControl.Controls.Add(this.cmbToolsBoardReplacementControlDeviceToReplace);
            this.pnlToolsBoardReplacementControl.Controls.Add(this.lblToolsBoardReplacementControlHeader);
            this.pnlToolsBoardReplacementControl.Location = new Point(1, 65);
            this.pnlToolsBoardReplacementControl.Name = "pnlToolsBoardReplacementControl";
            this.pnlToolsBoardReplacementControl.Size = new Size(294, 172);
            this.pnlToolsBoardReplacementControl.TabIndex = 8;
            // 
            // btnToolsBoardReplacementControlAdvancedLoadData
            // 
            this.btnToolsBoardReplacementControlAdvancedLoadData.Location = new Point(13, 125);
            this.btnToolsBoardReplacementControlAdvancedLoadData.Name = "btnToolsBoardReplacementControlAdvancedLoadData";
            this.btnToolsBoardReplacementControlAdvancedLoadData.Size = new Size(273, 29);
            this.btnToolsBoardReplacementControlAdvancedLoadData.TabIndex = 11;
            this.btnToolsBoardReplacementControlAdvancedLoadData.Text = "Load board replacement data";
            this.btnToolsBoardReplacementControlAdvancedLoadData.UseVisualStyleBackColor = true;
            this.btnToolsBoardReplacementControlAdvancedLoadData.Click += new EventHandler(this.btnToolsBoardReplacementControlAdvancedLoadData_Click);
            // 
            // lblToolsBoardReplacementControlDeviceToReplace
            // 
            this.lblToolsBoardReplacementControlDeviceToReplace.AutoSize = true;
            this.lblToolsBoardReplacementControlDeviceToReplace.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementControlDeviceToReplace.Location = new Point(10, 56);
            this.lblToolsBoardReplacementControlDeviceToReplace.Name = "lblToolsBoardReplacementControlDeviceToReplace";
            this.lblToolsBoardReplacementControlDeviceToReplace.Size = new Size(94, 13);
            this.lblToolsBoardReplacementControlDeviceToReplace.TabIndex = 9;
            this.lblToolsBoardReplacementControlDeviceToReplace.Text = "Device to replace:";
            // 
            // btnToolsBoardReplacementControlAdvancedSaveData
            // 
            this.btnToolsBoardReplacementControlAdvancedSaveData.Location = new Point(13, 90);
            this.btnToolsBoardReplacementControlAdvancedSaveData.Name = "btnToolsBoardReplacementControlAdvancedSaveData";
            this.btnToolsBoardReplacementControlAdvancedSaveData.Size = new Size(273, 29);
            this.btnToolsBoardReplacementControlAdvancedSaveData.TabIndex = 10;
            this.btnToolsBoardReplacementControlAdvancedSaveData.Text = "Save board replacement data";
            this.btnToolsBoardReplacementControlAdvancedSaveData.UseVisualStyleBackColor = true;
            this.btnToolsBoardReplacementControlAdvancedSaveData.Click += new EventHandler(this.btnToolsBoardReplacementControlAdvancedSaveData_Click);
            // 
            // cmbToolsBoardReplacementControlDeviceToReplace
            // 
            this.cmbToolsBoardReplacementControlDeviceToReplace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbToolsBoardReplacementControlDeviceToReplace.FormattingEnabled = true;
            this.cmbToolsBoardReplacementControlDeviceToReplace.Location = new Point(110, 53);
            this.cmbToolsBoardReplacementControlDeviceToReplace.Name = "cmbToolsBoardReplacementControlDeviceToReplace";
            this.cmbToolsBoardReplacementControlDeviceToReplace.Size = new Size(176, 21);
            this.cmbToolsBoardReplacementControlDeviceToReplace.TabIndex = 8;
            this.cmbToolsBoardReplacementControlDeviceToReplace.SelectedIndexChanged += new EventHandler(this.cmbToolsBoardReplacementControlDeviceToReplace_SelectedIndexChanged);
            // 
            // lblToolsBoardReplacementControlHeader
            // 
            this.lblToolsBoardReplacementControlHeader.AutoSize = true;
            this.lblToolsBoardReplacementControlHeader.BackColor = Color.Transparent;
            this.lblToolsBoardReplacementControlHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsBoardReplacementControlHeader.ForeColor = Color.Black;
            this.lblToolsBoardReplacementControlHeader.Location = new Point(4, 8);
            this.lblToolsBoardReplacementControlHeader.Name = "lblToolsBoardReplacementControlHeader";
            this.lblToolsBoardReplacementControlHeader.Size = new Size(206, 20);
            this.lblToolsBoardReplacementControlHeader.TabIndex = 7;
            this.lblToolsBoardReplacementControlHeader.Text = "Board Replacement Control";
            // 
            // BoardReplacementView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.pnlUI);
            this.Name = "BoardReplacementView";
            this.Size = new Size(747, 315);
            this.pnlToolsBoardReplacementStatus.ResumeLayout(false);
            this.pnlToolsBoardReplacementStatus.PerformLayout();
            this.pnlUI.ResumeLayout(false);
            this.pnlToolsBoardReplacementControl.ResumeLayout(false);
            this.pnlToolsBoardReplacementControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
