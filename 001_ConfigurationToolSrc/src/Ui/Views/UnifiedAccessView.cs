/*
 * Runs an engineering screen that sends unified-access commands to the comm board of the product
 * returned by Dm.GetSelectedProduct and shows the replies. Button handlers on the UI thread read
 * identity and supported commands into message boxes, send a product reset, and start pairing. The
 * first UpdateUI that passes the version check starts a background thread. Once a second, that
 * thread marshals CheckPairingStatus onto the UI thread, and UpdatePairingStatus turns each status
 * reply into the session, time, stage and step widgets. FinalizeControl stops that thread, and
 * each lifecycle override forwards to the embedded lcdPanel after the base class.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.DesignItems;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Records.UnifiedControl;

namespace ConfigurationTool.Src.Ui.Views
{
    /// <summary>
    /// Hosted through the SEUserControl lifecycle overrides further down; the overrides pass every
    /// call on to lcdPanel so both controls stay in step.
    /// </summary>
    public class UnifiedAccessView : SEUserControl
    {
        public UnifiedAccessView() :
            base()
        {
            // Must run before any handler or the poller touches a designer field, because every
            // widget field stays null until InitializeComponent assigns it.
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// These events re-raise lcdPanel's matching events through the seuc_ handlers, so whoever
        /// hosts this view also hears the embedded panel's progress and ack/nack notices.
        /// </summary>
        public event SEUserControl.OnStartProgressBarEventHandler OnStartProgressBar;
        public event SEUserControl.OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event SEUserControl.OnEndProgressBarEventHandler OnEndProgressBar;
        public event SEUserControl.OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event SEUserControl.OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event SEUserControl.OnNotifyNackHandler OnNotifyNack;

        #endregion

        #region Private Functions

        /// <summary>
        /// Puts the overall bar back to an empty 0..100 bar with no text; HandlePairingStart calls
        /// it once a start reply arrives, and later status polls then fill it.
        /// </summary>
        private void StartProgressBarPairingOverall()
        {
            //Start Progress
            pbrToolsUnifiedAccessRemotePairingOverAll.Minimum = 0;
            pbrToolsUnifiedAccessRemotePairingOverAll.Maximum = 100;
            pbrToolsUnifiedAccessRemotePairingOverAll.Value = 0;
            pbrToolsUnifiedAccessRemotePairingOverAll.BarText = "";
        }

        /// <summary>
        /// The value must lie in 0..100 to match the range set above; value 40 with text
        /// "keyExchange" shows "40 % - keyExchange".
        /// </summary>
        private void SetProgressValuePairingOverall(int value, String text)
        {
            //Set Progress
            pbrToolsUnifiedAccessRemotePairingOverAll.Value = value;
            pbrToolsUnifiedAccessRemotePairingOverAll.BarText = value + " % - " + text;
            // Refresh repaints now, and DoEvents pumps queued messages, so the new value is
            // visible even though the caller is still running on the UI thread.
            pbrToolsUnifiedAccessRemotePairingOverAll.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        private void EndProgressBarPairingOverall()
        {
            //End Progress
            pbrToolsUnifiedAccessRemotePairingOverAll.Value = 0;
            // Clears value and text but leaves Minimum and Maximum as they were.
            pbrToolsUnifiedAccessRemotePairingOverAll.BarText = "";
        }

        private void StartProgressBarPairingPerStep()
        {
            //Start Progress
            pbrToolsUnifiedAccessRemotePairingPerStep.Minimum = 0;
            pbrToolsUnifiedAccessRemotePairingPerStep.Maximum = 100;
            pbrToolsUnifiedAccessRemotePairingPerStep.Value = 0;
            pbrToolsUnifiedAccessRemotePairingPerStep.BarText = "";
        }

        /// <summary>
        /// Shows only the percentage, so 75 gives "75 %"; the value is expected in 0..100 like the
        /// overall bar.
        /// </summary>
        private void SetProgressValuePairingPerStep(int value)
        {
            //Set Progress
            pbrToolsUnifiedAccessRemotePairingPerStep.Value = value;
            pbrToolsUnifiedAccessRemotePairingPerStep.BarText = value + " %";
            pbrToolsUnifiedAccessRemotePairingPerStep.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// The idle branch of UpdatePairingStatus calls this before hiding the bar, so the bar
        /// reappears from zero when a progress stage starts.
        /// </summary>
        private void EndProgressBarPairingPerStep()
        {
            //End Progress
            pbrToolsUnifiedAccessRemotePairingPerStep.Value = 0;
            pbrToolsUnifiedAccessRemotePairingPerStep.BarText = "";
        }

        #endregion

        #region CheckPairingStatus thread


        /// <summary>
        /// Used with Control.Invoke so the poller thread can re-enter CheckPairingStatus on the UI
        /// thread.
        /// </summary>
        private delegate void CheckPairingStatusDelegate();

        /// <summary>
        /// Milliseconds slept after each check; the real period is one second plus however long the
        /// status command takes.
        /// </summary>
        private const int CHECK_PAIRING_STATUS_THREAD_SLEEP = 1000;

        /// <summary>
        /// Null means no poller is running; UpdateUI creates the thread only when this is null, and
        /// FinalizeControl sets it back to null.
        /// </summary>
        Thread _thPairingStatus = null;
        /// <summary>
        /// Loop flag read by the poller thread; UpdateUI sets it before starting a thread and
        /// FinalizeControl clears it to end the loop.
        /// </summary>
        bool _shouldCheckPairingStatusThreadBeActive = true;

        /// <summary>
        /// Each pass swallows exceptions from the check and from the sleep, so a failed command
        /// does not end polling. The loop ends only when the flag reads false or the thread is
        /// aborted.
        /// </summary>
        private void CheckPairingStatusThreadFunc()
        {
            while (_shouldCheckPairingStatusThreadBeActive)
            {
                try
                {
                    CheckPairingStatus();
                }
                catch (Exception) { }

                try
                {
                    Thread.Sleep(CHECK_PAIRING_STATUS_THREAD_SLEEP);
                }
                catch (Exception) { }
            }
            return;
        }

        private void CheckPairingStatus()
        {
            // On the poller thread this is true; Invoke blocks the poller until the UI thread has
            // run the whole check, device command included, so the sleep starts only after that.
            if (this.InvokeRequired)
            {
                this.Invoke(new CheckPairingStatusDelegate(CheckPairingStatus));
                return;
            }

            try
            {
                SEProduct selectedProduct = Dm.GetSelectedProduct();
                // With no comm board the check ends quietly, and the next poll tries again a
                // second later.
                if (selectedProduct.CommBoard == null)
                {
                    return;
                }
                SEPairingStatusResponse resp = selectedProduct.CommBoard.Command_Portia_UnifiedAccess_GetPairingStatus();

                // Any exception from getting the product, sending the command or updating the UI
                // is dropped here, leaving the widgets as they were.
                UpdatePairingStatus(resp);
            }
            catch (Exception) { }
        }

        private void UpdatePairingStatus(SEPairingStatusResponse response)
        {
            // A null reply leaves every widget unchanged.
            if (response == null)
                return;

            // Update UI
            // Common to all stages
            lblToolsUnifiedAccessRemotePairingSessionIdValue.Text = response.SessionId.ToString();
            lblToolsUnifiedAccessRemotePairingRemainingTimeValue.Text = response.RemainingTime.ToString();

            // Stage specific

            int currentStage = response.Stage;
            // Enum ToString gives the member name, or the number as text when the stage value has
            // no named member.
            string stageName = ((CalroLiaPairingStage)currentStage).ToString();

            uint totalStages = response.TotalStages;
            // Doubles avoid integer division, which would give 0 for every stage below the total;
            // stage 2 of 5 gives 40, and stage 1 of 3 gives 33.33, truncated to 33.
            int progressOverall = (int)((double)currentStage / (double)totalStages * 100);
            SetProgressValuePairingOverall(progressOverall, stageName);

            // Stages not named below only update the overall bar and labels, so the per-step
            // widgets keep whatever state the previous stage left.
            switch ((CalroLiaPairingStage)currentStage)
            {
                // Resets and hides both per-step displays and clears the row caption, so only the
                // overall bar stays in view.
                case CalroLiaPairingStage.idle:
                    // PerStage - N/A
                    EndProgressBarPairingPerStep();
                    pbrToolsUnifiedAccessRemotePairingPerStep.Visible = false;
                    lblToolsUnifiedAccessRemotePairingPerStep.Visible = false;
                    lblToolsUnifiedAccessRemotePairingPerStep.Text = "";
                    lblToolsUnifiedAccessRemotePairingIterationsValue.Visible = false;
                    lblToolsUnifiedAccessRemotePairingIterationsValue.Text = "0";
                    break;
                case CalroLiaPairingStage.encryption:
                case CalroLiaPairingStage.validation:
                case CalroLiaPairingStage.keyExchange:
                    // PerStage - Progress
                    int progressPerStage = response.StageProgress;
                    SetProgressValuePairingPerStep(progressPerStage);
                    pbrToolsUnifiedAccessRemotePairingPerStep.Visible = true;
                    lblToolsUnifiedAccessRemotePairingPerStep.Visible = true;
                    lblToolsUnifiedAccessRemotePairingIterationsValue.Visible = false;
                    lblToolsUnifiedAccessRemotePairingPerStep.Text = "Progress:";
                    break;
                case CalroLiaPairingStage.testing:
                case CalroLiaPairingStage.committing:
                    // PerStage - Iterations
                    int iterations = (int)response.StageData;
                    lblToolsUnifiedAccessRemotePairingIterationsValue.Visible = true;
                    lblToolsUnifiedAccessRemotePairingIterationsValue.Text = iterations.ToString();
                    pbrToolsUnifiedAccessRemotePairingPerStep.Visible = false;
                    lblToolsUnifiedAccessRemotePairingPerStep.Visible = true;
                    lblToolsUnifiedAccessRemotePairingPerStep.Text = "Iterations:";
                    break;
            }
        }

        #endregion
        
        /// <summary>
        /// Runs on the UI thread from the button click. A thrown exception and a null reply both
        /// end in "Could not retrieve data!". Otherwise the message is a header with family, type
        /// and record count, then one line per controller record.
        /// </summary>
        private void HandleGetIdentity()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            SEGetIdentityResponse response = null;
            
            try
            {
                response = selectedProduct.CommBoard.Command_Portia_UnifiedAccess_GetIdentity();
            }
            catch(Exception) { }

            String strMessage = null;
            if (response != null)
            {
                String strFormat = "Family: {0} / {1}\n" +
                    "Type: {2} / {3}\n" +
                    "Controller records = {4}\n";

                // Family and type each appear twice: the enum member name first, then the raw
                // number.
                strMessage = string.Format(
                    strFormat,
                    ((CalroLiaProductFamily)response.ProductFamily).ToString(),
                    response.ProductFamily,
                    ((CalroLiaProductType)response.ProductType).ToString(),
                    response.ProductType,
                    response.NumberOfControllerRecords);

                // The loop is bounded by the reported count rather than by the array, so
                // ControllerRecords must hold at least that many entries.
                int recordsCount = response.NumberOfControllerRecords;
                for (int i = 0; i < recordsCount; i++)
                {
                    SEControllerRecord record = response.ControllerRecords[i];

                    String strRecordFormat = "{0}. ID = {1} ({2}) / Type = {3} ({4})";
                    // The controller id is shown in lowercase hex and then in decimal; id 255 as
                    // the first record gives "1. ID = ff (255) / Type = ...".
                    String recordMessage = string.Format(
                        strRecordFormat,
                            (i + 1),
                            Convert.ToString(record.ControllerId, 16),
                            record.ControllerId,
                            ((CalroLiaControllerType)record.ControllerType).ToString(),
                            record.ControllerType
                        );

                    strMessage += recordMessage;

                    // A newline goes only between records, so the message has no trailing newline;
                    // the header's own newline puts the first record on a line of its own.
                    if (i < recordsCount - 1)
                    {
                        strMessage += "\n";
                    }
                }
            }
            else
            {
                strMessage = "Could not retrieve data!";
            }

            System.Windows.Forms.MessageBox.Show(strMessage, "Get Identity response", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Follows the same pattern as HandleGetIdentity, with the command's two arguments passed
        /// as fixed values. It lists how many commands came back out of the total, then one line
        /// per command.
        /// </summary>
        private void HandleGetSupportedCommands()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            SESupportedCommandResponse response = null;

            try
            {
                response = selectedProduct.CommBoard.Command_Portia_UnifiedAccess_GetSupportedCommands(0, 2000);
            }
            catch (Exception) { }

            String strMessage = null;
            if (response != null)
            {
                String strFormat = "Retrieved {0} / {1} commands\n";

                strMessage = string.Format(
                    strFormat,
                    response.NumberOfcommandsRetrieved,
                    response.NumberOfcommandsTotal);

                // Only the retrieved commands are listed: a reply of 3 out of 10 shows "Retrieved
                // 3 / 10 commands" followed by three lines.
                int recordsCount = response.NumberOfcommandsRetrieved;
                for (int i = 0; i < recordsCount; i++)
                {
                    SESupportedCommand supportedCommand = response.SupportedCommands[i];

                    String strRecordFormat = "{0}. {1} (Version: {2})";
                    // Each line is the 1-based index, the opcode and its version, for example "1.
                    // <opcode> (Version: <version>)".
                    String recordMessage = string.Format(
                        strRecordFormat,
                            (i + 1),
                            supportedCommand.OpCode,
                            supportedCommand.Version
                        );

                    strMessage += recordMessage;

                    if (i < recordsCount - 1)
                    {
                        strMessage += "\n";
                    }
                }
            }
            else
            {
                strMessage = "Could not retrieve data!";
            }

            System.Windows.Forms.MessageBox.Show(strMessage, "Get Identity response", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// A successful reply fills the session and info labels and empties the overall bar; a
        /// thrown exception shows its message, and a null reply changes nothing on screen. Later
        /// status polls overwrite the session label, but the info label is set only here.
        /// </summary>
        private void HandlePairingStart()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            SEPairingStartResponse response = null;

            try
            {
                response = selectedProduct.CommBoard.Command_Portia_UnifiedAccess_PairingStart();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return;
            }

            if (response != null)
            {
                // The Info value is cast to the enum so the label shows the member name, or the
                // number when there is no matching member.
                CalroLiaPairingInfo infoReturned = (CalroLiaPairingInfo)response.Info;

                lblToolsUnifiedAccessRemotePairingSessionIdValue.Text = response.SessionId.ToString();
                lblToolsUnifiedAccessRemotePairingInfoValue.Text = infoReturned.ToString();

                StartProgressBarPairingOverall();
            }
        }

        /// <summary>
        /// Like HandlePairingStart, this one shows the exception message and stops. The success
        /// message only means the command returned without throwing.
        /// </summary>
        private void HandleProductReset()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();

            try
            {
                selectedProduct.CommBoard.Command_Portia_UnifiedAccess_ProductReset(250);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return;
            }

            System.Windows.Forms.MessageBox.Show("Reset sent successfully!");
        }


        #region OverrideFunctions
        protected override BellaZa.Common.SWVersion GetMinimumVersionToUse()
        {
            return base.GetMinimumVersionToUse();
        }

        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);
        }

        /// <summary>
        /// Each lifecycle override runs the base class first and then the same call on lcdPanel.
        /// </summary>
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
            lcdPanel.SetupDataConnections();
        }
        public override void ClearUI()
        {
            base.ClearUI();
            lcdPanel.ClearUI();
        }
        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();
            lcdPanel.UpdateScreenTexts();
        }
        public override void UpdateByVersion(BellaZa.Common.SWVersion version)
        {
            base.UpdateByVersion(version);
            lcdPanel.UpdateByVersion(version);
        }
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);
            // When the version check fails, nothing else runs: no poller is started and lcdPanel
            // is not updated.
            if (!IsOkByVersion)
                return;

            if (!WasScreenUpdatedOnce)
            {
                // Action first time the screen is Updated
                WasScreenUpdatedOnce = true;
            }

            // Remote Pairing Thread
            if (_thPairingStatus == null)
            {
                _thPairingStatus = new Thread(CheckPairingStatusThreadFunc);
                // A background thread does not keep the process alive when the application exits.
                _thPairingStatus.IsBackground = true;
                _thPairingStatus.Name = "Thread Check Pairing status for Unified Access control Screen";
                _thPairingStatus.Priority = ThreadPriority.Normal;
                // Set before Start so a thread created after FinalizeControl cleared the flag does
                // not leave its loop at once.
                _shouldCheckPairingStatusThreadBeActive = true;
                _thPairingStatus.Start();
            }

            lcdPanel.UpdateUI(selectedProduct);
        }
        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);
            lcdPanel.RefreshUI(selectedProduct);
        }
        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);
            lcdPanel.FinalizeControl(selectedProduct);

            // Remote Pairing Thread
            if (_thPairingStatus != null)
            {
                // The flag is cleared first and then the thread is aborted, which also ends a
                // poller that is sleeping or waiting on Invoke. Clearing the field lets the next
                // UpdateUI start a fresh thread.
                _shouldCheckPairingStatusThreadBeActive = false;
                try
                {
                    _thPairingStatus.Abort();
                }
                catch (Exception) { }
                _thPairingStatus = null;
            }
        }
        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);
            lcdPanel.ShutDownControl(selectedProduct);
        }
        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
            lcdPanel.ClearDataConnections();
        }
        #endregion

        #region UI Region

        /// <summary>
        /// Each seuc_ handler forwards an lcdPanel event to this view's event of the same name, and
        /// does nothing when no one is subscribed.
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

        #region Identity

        /// <summary>
        /// The click runs on the UI thread, and the identity command returns its reply
        /// synchronously, so the screen waits until the message is ready.
        /// </summary>
        private void btnlToolsUnifiedAccessIdentityGetIdentity_Click(object sender, EventArgs e)
        {
            HandleGetIdentity();
        }

        private void btnlToolsUnifiedAccessIdentityGetSupportedCommands_Click(object sender, EventArgs e)
        {
            HandleGetSupportedCommands();
        }

        #endregion

        #region Unified Access Remote Pairing UI

        /// <summary>
        /// Only sends the start command; the running poller picks up later progress on its own.
        /// </summary>
        private void btnToolsUnifiedAccessRemotePairingStart_Click(object sender, EventArgs e)
        {
            HandlePairingStart();
        }

        #endregion

        #region Device Identity UI

        /// <summary>
        /// The reset command is sent at once, with no confirmation prompt.
        /// </summary>
        private void btnlToolsUnifiedAccessIdentityProductReset_Click(object sender, EventArgs e)
        {
            HandleProductReset();
        }

        #endregion

        private void pnlToolsUnifiedAccessRemotePairing_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Component Designer generated code

        /// <summary>
        /// Stays null here, so Dispose below only disposes the child controls, which base.Dispose
        /// handles through the Controls collection.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each button click to its handler and each lcdPanel event to
        /// its seuc_ forwarder. The per-step bar and the iterations label sit at nearly the same
        /// spot, which is why UpdatePairingStatus shows only one of them at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlUI = new System.Windows.Forms.Panel();
            this.lcdPanel = new ConfigurationTool.Src.Ui.Components.LCDPanel();
            this.pnlToolsUnifiedAccessIdentity = new System.Windows.Forms.Panel();
            this.btnlToolsUnifiedAccessIdentityProductReset = new System.Windows.Forms.Button();
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands = new System.Windows.Forms.Button();
            this.btnlToolsUnifiedAccessIdentityGetIdentity = new System.Windows.Forms.Button();
            this.lblToolsUnifiedAccessIdentityHeader = new System.Windows.Forms.Label();
            this.pnlToolsUnifiedAccessRemotePairing = new System.Windows.Forms.Panel();
            this.lblToolsUnifiedAccessRemotePairingIterationsValue = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingInfoValue = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingInfo = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingRemainingTime = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingSessionId = new System.Windows.Forms.Label();
            this.btnToolsUnifiedAccessRemotePairingStart = new System.Windows.Forms.Button();
            this.pbrToolsUnifiedAccessRemotePairingPerStep = new ConfigurationTool.Src.Ui.DesignItems.SEProgressBar();
            this.pbrToolsUnifiedAccessRemotePairingOverAll = new ConfigurationTool.Src.Ui.DesignItems.SEProgressBar();
            this.lblToolsUnifiedAccessRemotePairingPerStep = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingOverAll = new System.Windows.Forms.Label();
            this.lblToolsUnifiedAccessRemotePairingHeader = new System.Windows.Forms.Label();
            this.pnlUI.SuspendLayout();
            this.pnlToolsUnifiedAccessIdentity.SuspendLayout();
            this.pnlToolsUnifiedAccessRemotePairing.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUI
            // 
            this.pnlUI.Controls.Add(this.lcdPanel);
            this.pnlUI.Controls.Add(this.pnlToolsUnifiedAccessIdentity);
            this.pnlUI.Controls.Add(this.pnlToolsUnifiedAccessRemotePairing);
            this.pnlUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUI.Location = new System.Drawing.Point(0, 0);
            this.pnlUI.Name = "pnlUI";
            this.pnlUI.Size = new System.Drawing.Size(757, 346);
            this.pnlUI.TabIndex = 0;
            // 
            // lcdPanel
            // 
            this.lcdPanel.BackColor = System.Drawing.Color.White;
            this.lcdPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lcdPanel.Location = new System.Drawing.Point(3, 194);
            this.lcdPanel.Name = "lcdPanel";
            this.lcdPanel.Size = new System.Drawing.Size(750, 148);
            this.lcdPanel.TabIndex = 11;
            this.lcdPanel.OnStartProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnStartProgressBarEventHandler(this.seuc_OnStartProgressBar);
            this.lcdPanel.OnUpdateProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnUpdateProgressBarEventHandler(this.seuc_OnUpdateProgressBar);
            this.lcdPanel.OnEndProgressBar += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnEndProgressBarEventHandler(this.seuc_OnEndProgressBar);
            this.lcdPanel.OnNotifyTimeout += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyTimeoutEventHandler(this.seuc_OnNotifyTimeout);
            this.lcdPanel.OnNotifyAckNotReceived += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyAckNotReceivedEventHandler(this.seuc_OnNotifyAckNotReceived);
            this.lcdPanel.OnNotifyNack += new ConfigurationTool.Src.Ui.Components.SEUserControl.OnNotifyNackHandler(this.seuc_OnNotifyNack);
            // 
            // pnlToolsUnifiedAccessIdentity
            // 
            this.pnlToolsUnifiedAccessIdentity.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Status4;
            this.pnlToolsUnifiedAccessIdentity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlToolsUnifiedAccessIdentity.Controls.Add(this.btnlToolsUnifiedAccessIdentityProductReset);
            this.pnlToolsUnifiedAccessIdentity.Controls.Add(this.btnlToolsUnifiedAccessIdentityGetSupportedCommands);
            this.pnlToolsUnifiedAccessIdentity.Controls.Add(this.btnlToolsUnifiedAccessIdentityGetIdentity);
            this.pnlToolsUnifiedAccessIdentity.Controls.Add(this.lblToolsUnifiedAccessIdentityHeader);
            this.pnlToolsUnifiedAccessIdentity.Location = new System.Drawing.Point(7, 11);
            this.pnlToolsUnifiedAccessIdentity.Name = "pnlToolsUnifiedAccessIdentity";
            this.pnlToolsUnifiedAccessIdentity.Size = new System.Drawing.Size(304, 172);
            this.pnlToolsUnifiedAccessIdentity.TabIndex = 10;
            // 
            // btnlToolsUnifiedAccessIdentityProductReset
            // 
            this.btnlToolsUnifiedAccessIdentityProductReset.Location = new System.Drawing.Point(14, 122);
            this.btnlToolsUnifiedAccessIdentityProductReset.Name = "btnlToolsUnifiedAccessIdentityProductReset";
            this.btnlToolsUnifiedAccessIdentityProductReset.Size = new System.Drawing.Size(275, 29);
            this.btnlToolsUnifiedAccessIdentityProductReset.TabIndex = 12;
            this.btnlToolsUnifiedAccessIdentityProductReset.Text = "Product reset";
            this.btnlToolsUnifiedAccessIdentityProductReset.UseVisualStyleBackColor = true;
            this.btnlToolsUnifiedAccessIdentityProductReset.Click += new System.EventHandler(this.btnlToolsUnifiedAccessIdentityProductReset_Click);
            // 
            // btnlToolsUnifiedAccessIdentityGetSupportedCommands
            // 
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.Location = new System.Drawing.Point(14, 87);
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.Name = "btnlToolsUnifiedAccessIdentityGetSupportedCommands";
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.Size = new System.Drawing.Size(275, 29);
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.TabIndex = 11;
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.Text = "Get supported commands";
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.UseVisualStyleBackColor = true;
            this.btnlToolsUnifiedAccessIdentityGetSupportedCommands.Click += new System.EventHandler(this.btnlToolsUnifiedAccessIdentityGetSupportedCommands_Click);
            // 
            // btnlToolsUnifiedAccessIdentityGetIdentity
            // 
            this.btnlToolsUnifiedAccessIdentityGetIdentity.Location = new System.Drawing.Point(14, 50);
            this.btnlToolsUnifiedAccessIdentityGetIdentity.Name = "btnlToolsUnifiedAccessIdentityGetIdentity";
            this.btnlToolsUnifiedAccessIdentityGetIdentity.Size = new System.Drawing.Size(275, 29);
            this.btnlToolsUnifiedAccessIdentityGetIdentity.TabIndex = 10;
            this.btnlToolsUnifiedAccessIdentityGetIdentity.Text = "Get Identity";
            this.btnlToolsUnifiedAccessIdentityGetIdentity.UseVisualStyleBackColor = true;
            this.btnlToolsUnifiedAccessIdentityGetIdentity.Click += new System.EventHandler(this.btnlToolsUnifiedAccessIdentityGetIdentity_Click);
            // 
            // lblToolsUnifiedAccessIdentityHeader
            // 
            this.lblToolsUnifiedAccessIdentityHeader.AutoSize = true;
            this.lblToolsUnifiedAccessIdentityHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessIdentityHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsUnifiedAccessIdentityHeader.ForeColor = System.Drawing.Color.Black;
            this.lblToolsUnifiedAccessIdentityHeader.Location = new System.Drawing.Point(4, 8);
            this.lblToolsUnifiedAccessIdentityHeader.Name = "lblToolsUnifiedAccessIdentityHeader";
            this.lblToolsUnifiedAccessIdentityHeader.Size = new System.Drawing.Size(113, 20);
            this.lblToolsUnifiedAccessIdentityHeader.TabIndex = 7;
            this.lblToolsUnifiedAccessIdentityHeader.Text = "Device Identity";
            // 
            // pnlToolsUnifiedAccessRemotePairing
            // 
            this.pnlToolsUnifiedAccessRemotePairing.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Info412;
            this.pnlToolsUnifiedAccessRemotePairing.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingIterationsValue);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingInfoValue);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingInfo);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingRemainingTime);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingSessionIdValue);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingSessionId);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.btnToolsUnifiedAccessRemotePairingStart);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.pbrToolsUnifiedAccessRemotePairingPerStep);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.pbrToolsUnifiedAccessRemotePairingOverAll);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingPerStep);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingOverAll);
            this.pnlToolsUnifiedAccessRemotePairing.Controls.Add(this.lblToolsUnifiedAccessRemotePairingHeader);
            this.pnlToolsUnifiedAccessRemotePairing.Location = new System.Drawing.Point(317, 9);
            this.pnlToolsUnifiedAccessRemotePairing.Name = "pnlToolsUnifiedAccessRemotePairing";
            this.pnlToolsUnifiedAccessRemotePairing.Size = new System.Drawing.Size(433, 174);
            this.pnlToolsUnifiedAccessRemotePairing.TabIndex = 9;
            this.pnlToolsUnifiedAccessRemotePairing.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlToolsUnifiedAccessRemotePairing_Paint);
            // 
            // lblToolsUnifiedAccessRemotePairingIterationsValue
            // 
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.Location = new System.Drawing.Point(84, 74);
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.Name = "lblToolsUnifiedAccessRemotePairingIterationsValue";
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.Size = new System.Drawing.Size(338, 19);
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.TabIndex = 24;
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.Text = "0";
            this.lblToolsUnifiedAccessRemotePairingIterationsValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblToolsUnifiedAccessRemotePairingInfoValue
            // 
            this.lblToolsUnifiedAccessRemotePairingInfoValue.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingInfoValue.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingInfoValue.Location = new System.Drawing.Point(85, 136);
            this.lblToolsUnifiedAccessRemotePairingInfoValue.Name = "lblToolsUnifiedAccessRemotePairingInfoValue";
            this.lblToolsUnifiedAccessRemotePairingInfoValue.Size = new System.Drawing.Size(0, 13);
            this.lblToolsUnifiedAccessRemotePairingInfoValue.TabIndex = 23;
            // 
            // lblToolsUnifiedAccessRemotePairingInfo
            // 
            this.lblToolsUnifiedAccessRemotePairingInfo.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingInfo.Location = new System.Drawing.Point(9, 136);
            this.lblToolsUnifiedAccessRemotePairingInfo.Name = "lblToolsUnifiedAccessRemotePairingInfo";
            this.lblToolsUnifiedAccessRemotePairingInfo.Size = new System.Drawing.Size(28, 13);
            this.lblToolsUnifiedAccessRemotePairingInfo.TabIndex = 22;
            this.lblToolsUnifiedAccessRemotePairingInfo.Text = "Info:";
            // 
            // lblToolsUnifiedAccessRemotePairingRemainingTimeValue
            // 
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.Location = new System.Drawing.Point(364, 105);
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.Name = "lblToolsUnifiedAccessRemotePairingRemainingTimeValue";
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.Size = new System.Drawing.Size(0, 13);
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.TabIndex = 21;
            this.lblToolsUnifiedAccessRemotePairingRemainingTimeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblToolsUnifiedAccessRemotePairingRemainingTime
            // 
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.Location = new System.Drawing.Point(282, 105);
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.Name = "lblToolsUnifiedAccessRemotePairingRemainingTime";
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.Size = new System.Drawing.Size(82, 13);
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.TabIndex = 20;
            this.lblToolsUnifiedAccessRemotePairingRemainingTime.Text = "Remaining time:";
            // 
            // lblToolsUnifiedAccessRemotePairingSessionIdValue
            // 
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue.Location = new System.Drawing.Point(84, 108);
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue.Name = "lblToolsUnifiedAccessRemotePairingSessionIdValue";
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue.Size = new System.Drawing.Size(0, 13);
            this.lblToolsUnifiedAccessRemotePairingSessionIdValue.TabIndex = 19;
            // 
            // lblToolsUnifiedAccessRemotePairingSessionId
            // 
            this.lblToolsUnifiedAccessRemotePairingSessionId.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingSessionId.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingSessionId.Location = new System.Drawing.Point(8, 108);
            this.lblToolsUnifiedAccessRemotePairingSessionId.Name = "lblToolsUnifiedAccessRemotePairingSessionId";
            this.lblToolsUnifiedAccessRemotePairingSessionId.Size = new System.Drawing.Size(59, 13);
            this.lblToolsUnifiedAccessRemotePairingSessionId.TabIndex = 18;
            this.lblToolsUnifiedAccessRemotePairingSessionId.Text = "Session Id:";
            // 
            // btnToolsUnifiedAccessRemotePairingStart
            // 
            this.btnToolsUnifiedAccessRemotePairingStart.Location = new System.Drawing.Point(333, 133);
            this.btnToolsUnifiedAccessRemotePairingStart.Name = "btnToolsUnifiedAccessRemotePairingStart";
            this.btnToolsUnifiedAccessRemotePairingStart.Size = new System.Drawing.Size(89, 29);
            this.btnToolsUnifiedAccessRemotePairingStart.TabIndex = 17;
            this.btnToolsUnifiedAccessRemotePairingStart.Text = "Start pairing";
            this.btnToolsUnifiedAccessRemotePairingStart.UseVisualStyleBackColor = true;
            this.btnToolsUnifiedAccessRemotePairingStart.Click += new System.EventHandler(this.btnToolsUnifiedAccessRemotePairingStart_Click);
            // 
            // pbrToolsUnifiedAccessRemotePairingPerStep
            // 
            this.pbrToolsUnifiedAccessRemotePairingPerStep.BackColor = System.Drawing.Color.Transparent;
            this.pbrToolsUnifiedAccessRemotePairingPerStep.BarText = "";
            this.pbrToolsUnifiedAccessRemotePairingPerStep.Location = new System.Drawing.Point(87, 72);
            this.pbrToolsUnifiedAccessRemotePairingPerStep.Maximum = 100;
            this.pbrToolsUnifiedAccessRemotePairingPerStep.Minimum = 0;
            this.pbrToolsUnifiedAccessRemotePairingPerStep.Name = "pbrToolsUnifiedAccessRemotePairingPerStep";
            this.pbrToolsUnifiedAccessRemotePairingPerStep.Size = new System.Drawing.Size(335, 22);
            this.pbrToolsUnifiedAccessRemotePairingPerStep.TabIndex = 16;
            this.pbrToolsUnifiedAccessRemotePairingPerStep.Value = 0;
            // 
            // pbrToolsUnifiedAccessRemotePairingOverAll
            // 
            this.pbrToolsUnifiedAccessRemotePairingOverAll.BackColor = System.Drawing.Color.Transparent;
            this.pbrToolsUnifiedAccessRemotePairingOverAll.BarText = "";
            this.pbrToolsUnifiedAccessRemotePairingOverAll.Location = new System.Drawing.Point(87, 42);
            this.pbrToolsUnifiedAccessRemotePairingOverAll.Maximum = 100;
            this.pbrToolsUnifiedAccessRemotePairingOverAll.Minimum = 0;
            this.pbrToolsUnifiedAccessRemotePairingOverAll.Name = "pbrToolsUnifiedAccessRemotePairingOverAll";
            this.pbrToolsUnifiedAccessRemotePairingOverAll.Size = new System.Drawing.Size(335, 22);
            this.pbrToolsUnifiedAccessRemotePairingOverAll.TabIndex = 15;
            this.pbrToolsUnifiedAccessRemotePairingOverAll.Value = 0;
            // 
            // lblToolsUnifiedAccessRemotePairingPerStep
            // 
            this.lblToolsUnifiedAccessRemotePairingPerStep.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingPerStep.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingPerStep.Location = new System.Drawing.Point(8, 77);
            this.lblToolsUnifiedAccessRemotePairingPerStep.Name = "lblToolsUnifiedAccessRemotePairingPerStep";
            this.lblToolsUnifiedAccessRemotePairingPerStep.Size = new System.Drawing.Size(55, 13);
            this.lblToolsUnifiedAccessRemotePairingPerStep.TabIndex = 14;
            this.lblToolsUnifiedAccessRemotePairingPerStep.Text = "Per stage:";
            // 
            // lblToolsUnifiedAccessRemotePairingOverAll
            // 
            this.lblToolsUnifiedAccessRemotePairingOverAll.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingOverAll.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingOverAll.Location = new System.Drawing.Point(8, 48);
            this.lblToolsUnifiedAccessRemotePairingOverAll.Name = "lblToolsUnifiedAccessRemotePairingOverAll";
            this.lblToolsUnifiedAccessRemotePairingOverAll.Size = new System.Drawing.Size(43, 13);
            this.lblToolsUnifiedAccessRemotePairingOverAll.TabIndex = 13;
            this.lblToolsUnifiedAccessRemotePairingOverAll.Text = "Overall:";
            // 
            // lblToolsUnifiedAccessRemotePairingHeader
            // 
            this.lblToolsUnifiedAccessRemotePairingHeader.AutoSize = true;
            this.lblToolsUnifiedAccessRemotePairingHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblToolsUnifiedAccessRemotePairingHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblToolsUnifiedAccessRemotePairingHeader.ForeColor = System.Drawing.Color.Black;
            this.lblToolsUnifiedAccessRemotePairingHeader.Location = new System.Drawing.Point(4, 8);
            this.lblToolsUnifiedAccessRemotePairingHeader.Name = "lblToolsUnifiedAccessRemotePairingHeader";
            this.lblToolsUnifiedAccessRemotePairingHeader.Size = new System.Drawing.Size(117, 20);
            this.lblToolsUnifiedAccessRemotePairingHeader.TabIndex = 7;
            this.lblToolsUnifiedAccessRemotePairingHeader.Text = "Remote pairing";
            // 
            // UnifiedAccessView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlUI);
            this.Name = "UnifiedAccessView";
            this.Size = new System.Drawing.Size(757, 346);
            this.pnlUI.ResumeLayout(false);
            this.pnlToolsUnifiedAccessIdentity.ResumeLayout(false);
            this.pnlToolsUnifiedAccessIdentity.PerformLayout();
            this.pnlToolsUnifiedAccessRemotePairing.ResumeLayout(false);
            this.pnlToolsUnifiedAccessRemotePairing.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer fields, assigned only in InitializeComponent and read by the handlers and the
        /// status updates above.
        /// </summary>
        private System.Windows.Forms.Panel pnlUI;
        private System.Windows.Forms.Panel pnlToolsUnifiedAccessRemotePairing;
        private System.Windows.Forms.Button btnToolsUnifiedAccessRemotePairingStart;
        private SEProgressBar pbrToolsUnifiedAccessRemotePairingPerStep;
        private SEProgressBar pbrToolsUnifiedAccessRemotePairingOverAll;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingPerStep;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingOverAll;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingHeader;
        private LCDPanel lcdPanel;
        private System.Windows.Forms.Panel pnlToolsUnifiedAccessIdentity;
        private System.Windows.Forms.Button btnlToolsUnifiedAccessIdentityGetSupportedCommands;
        private System.Windows.Forms.Button btnlToolsUnifiedAccessIdentityGetIdentity;
        private System.Windows.Forms.Label lblToolsUnifiedAccessIdentityHeader;
        private System.Windows.Forms.Button btnlToolsUnifiedAccessIdentityProductReset;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingRemainingTimeValue;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingRemainingTime;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingSessionIdValue;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingSessionId;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingInfoValue;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingInfo;
        private System.Windows.Forms.Label lblToolsUnifiedAccessRemotePairingIterationsValue;

        #endregion
    }
}
