/*
 * Drives the commissioning-test screen: it hides the screen behind a warning when the inverter
 * DSP's minimum version is not met, polls the selected inverter's last production status about
 * once a second on a background thread, and starts or stops the test through
 * Dm.CommissioningTester. The tester calls back through the ISECommissioningTestNotifiable
 * methods. Each of them first moves itself onto the UI thread with Invoke and only then touches
 * the main progress-bar events, the per-test progress bar or the parameters table. UpdateUI starts
 * the polling thread and the tester's status updates, and FinalizeControl stops both when the
 * screen is left. The finished test's LastResultData feeds the last-success time label and the PDF
 * report.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using SelvaVio.CommissioningTest;
using SelvaVio.CommissioningTest.Base;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Extra;

using BellaZa;
using BellaZa.Common;

using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.Reports;

namespace ConfigurationTool.Src.Ui.Views
{
    /// <summary>
    /// Commissioning test user control class.
    /// Implements the commissioning test UI including the commissioning test execution.
    /// </summary>
    public partial class CommissioningTestView : SEUserControl, ISECommissioningTestNotifiable
    {
        #region Constants

        /// <summary>
        /// Thread sleep time in ms between each iteration of the thread function that update device production state.
        /// </summary>
        private const int UPDATE_PRODUCTION_STATUS_THREAD_SLEEP = 1000;

        #endregion

        #region Members

        /// <summary>
        /// Thread responsible to update device production state.
        /// </summary>
        private Thread _thUpdateDeviceProduction;

        /// <summary>
        /// Indication if production status update thread should be active.
        /// </summary>
        private bool _shouldUpdateDeviceProductionThreadBeActive = true;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent also subscribes the forwarding handlers of the Events partial to
        /// commissioningTestParamsTable, so the table's progress and notification events come out
        /// of this view.
        /// </summary>
        public CommissioningTestView()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected Methods - From SEUserControl

        /// <summary>
        /// Gets the minimum version to use it.
        /// </summary>
        /// <returns>minimun version if initializion from resources file was done, null otherwise.</returns>
        protected override SWVersion GetMinimumVersionToUse()
        {
            // The result is null when there is no selected product, when the product is not an
            // Inverter, or when it has no inverter DSP. Only an inverter DSP supplies a minimum
            // version for this screen.
            SWVersion ver = null;
            SEProduct product = Dm.GetSelectedProduct();
            if (product != null)
            {
                if (product is Inverter)
                {
                    Inverter inverter = product as Inverter;
                    SEInverterDSP inverterDsp = inverter.GetInverterDSP();
                    if (inverterDsp != null)
                    {
                        ver = inverterDsp.GetMinimumSWVersionForCommissioningTest();
                    }
                }
            }
            return ver;
        }

        /// <summary>
        /// Handles the minumum version display, should be called when minumum version is not supported.
        /// For this control there is a special screen which indicates minimum version not supported.
        /// </summary>
        /// <param name="isOkByVersion">true if version supported, false otherwise.</param>
        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            // The designer docks both the warning label and pnlUI to fill the whole control. Only
            // one of them is made visible, and that one is also brought to the front so it covers
            // the other.
            base.HandleMinimumVersionDisplay(isOkByVersion);
            lblCommissioningTestViewWarning.Visible = !isOkByVersion;
            pnlUI.Visible = isOkByVersion;
            if (isOkByVersion == false)
            {
                lblCommissioningTestViewWarning.BringToFront();
            }
            else
            {
                pnlUI.BringToFront();
            }
        }
        #endregion

        #region Public Methods - From SEUserControl

        /// <summary>
        /// Setup data connections.
        /// Should be called only once after control generation.
        /// </summary>
        public override void SetupDataConnections()
        {
            // The inner table connects after the base call. SetupDataConnections,
            // ClearDataConnections and the other lifecycle overrides below keep the same order:
            // base first, then the table.
            base.SetupDataConnections();
            commissioningTestParamsTable.SetupDataConnections();
        }

        /// <summary>
        /// Clears the UI texts.
        /// </summary>
        public override void ClearUI()
        {
            // Clear base UI - nothing to do in this control.
            base.ClearUI();

            // Clears this user controls UI texts.
            commissioningTestParamsTable.ClearUI();
        }

        /// <summary>
        /// Updates screen texts - Localization support.
        /// </summary>
        public override void UpdateScreenTexts()
        {
            // Update base text - nothing to do in this control.
            base.UpdateScreenTexts();

            // Update inner Commissioning Test Table
            commissioningTestParamsTable.UpdateScreenTexts();

            // Update Production Panel
            lblDeviceDataToolsCommTestProductionStatusHeader.Text = Dictionary[lblDeviceDataToolsCommTestProductionStatusHeader.Name];

            // Update Control Panel
            lblDeviceDataToolsCommTestControlHeader.Text = Dictionary[lblDeviceDataToolsCommTestControlHeader.Name];
            // Each button and label text is looked up in Dictionary with the control's Name as the
            // key. Renaming a control in the designer therefore changes its localization key.
            btnDeviceDataToolsCommTestStart.Text = Dictionary[btnDeviceDataToolsCommTestStart.Name];
            lblDeviceDataToolsCommTestControlLastTestEndTime.Text = Dictionary[lblDeviceDataToolsCommTestControlLastTestEndTime.Name];
            btnDeviceDataToolsCommTestSaveDataToReport.Text = Dictionary[btnDeviceDataToolsCommTestSaveDataToReport.Name];
        }

        /// <summary>
        /// Updates the UI according to the device version.
        /// </summary>
        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
            commissioningTestParamsTable.UpdateByVersion(version); 
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="selectedProduct">selected SE product or null to use the selected product held by the data manager.</param>
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // Should not continue in case UI is not OK by version.
            if (IsOkByVersion == false)
            {
                // Returning here means no polling thread is started and no inverter DSP is handed
                // to the tester, so a screen that fails the version check stays inert.
                return;
            }

            // WasScreenUpdatedOnce is set on the first update that passes the version check, and
            // later calls leave it true.
            if (WasScreenUpdatedOnce == false)
            {
                WasScreenUpdatedOnce = true;
            }

            // A null selectedProduct falls back to the data manager's selected product. A missing
            // or non-Inverter product leaves inverterDsp null, and that null is still assigned to
            // the tester below.
            SEProduct product = selectedProduct ?? Dm.GetSelectedProduct();
            SEInverterDSP inverterDsp = null;
            if (product != null)
            {
                if (product is Inverter)
                {
                    inverterDsp = (product as Inverter).GetInverterDSP();
                }
            }

            /* Start a pull routine to update UI with device status.
             * when the screen is being active.
             */
            if (_thUpdateDeviceProduction == null)
            {
                // Because of the null check, repeated UpdateUI calls share one polling thread.
                // IsBackground lets the process exit without waiting for the polling loop to end.
                _thUpdateDeviceProduction = new Thread(UpdateProductionThreadFunc);
                _thUpdateDeviceProduction.IsBackground = true;
                _thUpdateDeviceProduction.Name = "Thread Update Device Production Status For Commissioning Test Screen";
                _thUpdateDeviceProduction.Priority = ThreadPriority.Normal;
                // The flag is reset before Start because FinalizeControl leaves it false. A thread
                // started while it was still false would leave its loop immediately.
                _shouldUpdateDeviceProductionThreadBeActive = true;
                _thUpdateDeviceProduction.Start();
            }
            
            // Setup values for commissioning test.
            Dm.CommissioningTester.InverterDSP = inverterDsp;
            // The DSP is assigned to the tester first. StartCommUpdateStatus is paired with the
            // StopCommUpdateStatus call in FinalizeControl.
            Dm.CommissioningTester.StartCommUpdateStatus();

            /* Update commissioning test results UI */
            UpdateCommissioningTestResultUI(Dm.CommissioningTester.LastResultData);

            /* Update Commissioning Test Table */
                commissioningTestParamsTable.UpdateUI(product);
        }

        /// <summary>
        /// Refreshes the UI values without heavy UI work.
        /// Needs to be called each time the tab is selected.
        /// </summary>
        /// <param name="selectedProduct">selected SE product or null to use the selected product held by the data manager.</param>
        public override void RefreshUI(SEProduct selectedProduct)
        {
            // RefreshUI only delegates to the base and the table. The polling thread keeps the
            // status label and the start button current between refreshes.
            base.RefreshUI(selectedProduct);

            commissioningTestParamsTable.RefreshUI(selectedProduct);
        }

        /// <summary>
        /// Finalizes the UI for the given product.
        /// </summary>
        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);

            commissioningTestParamsTable.FinalizeControl(selectedProduct);

            /* Stop the pull routine to update UI with device status when the screen is can't be seen
             * by the user.
             */
            if (_thUpdateDeviceProduction != null)
            {
                // Clearing the flag first lets the loop end on its own at its next check, even if
                // Abort does not stop it. Any exception from Abort is ignored because the thread
                // is dropped either way.
                _shouldUpdateDeviceProductionThreadBeActive = false;
                try
                {
                    _thUpdateDeviceProduction.Abort();
                }
                catch (Exception)
                {
                    // $REV - Nothing to do - cleanup.
                }
                // Nulling the field lets the next UpdateUI create a new polling thread when the
                // screen is shown again.
                _thUpdateDeviceProduction = null;
            }
            
            // Stop blocking gui updates from device from the data manager.
            Dm.CommissioningTester.StopCommUpdateStatus();
        }

        /// <summary>
        /// Shuts down the control.
        /// </summary>
        /// <param name="selectedProduct">selected SE product or null to use the selected product held by the data manager.</param>
        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);

            // The table is shut down after the base control, the same order as the other lifecycle
            // calls.
            commissioningTestParamsTable.ShutDownControl(selectedProduct);
        }

        /// <summary>
        /// Clear data connections from the UI to the data layer.
        /// Should be called only upon before application is terminated.
        /// </summary>
        public override void ClearDataConnections()
        {
            base.ClearDataConnections();

            commissioningTestParamsTable.ClearDataConnections();
        }

        #endregion

        #region Public Methods - From ISECommissioningTestNotifiable

        /// <summary>
        /// Notify start action.
        /// </summary>
        public void NotifyStart()
        {
            // These methods are called from the tester's thread. Invoke blocks that thread until
            // the same method has run on the UI thread, and the return stops the body from also
            // running on the calling thread. Every Notify method below follows this pattern and
            // swallows any UI exception.
            if (InvokeRequired == true)
            {
                Invoke(new NotifyStartDelegate(NotifyStart));
                return;
            }

            try
            {
                // The main progress bar locks the main window but not the tabs. The per-test bar
                // is then reset to zero and shown.
                if (OnStartProgressBar != null)
                {
                    OnStartProgressBar(true, false);
                }

                StartCommTestPerTestProgressBar();
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Notify update state action.
        /// </summary>
        public void NotifyUpdateState(string text, object[] paramsForMessage, int progress)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyUpdateStateDelegate(NotifyUpdateState), text, paramsForMessage, progress);
                return;
            }

            try
            {
                // text is a Dictionary key, not display text. When paramsForMessage is given, the
                // translated text is used as a format string: a key mapping to "Step {0} of {1}"
                // with arguments 2 and 5 yields "Step 2 of 5".
                string message = Dictionary[text];
                string progressMessage = (paramsForMessage != null) ? string.Format(message, paramsForMessage) : message;

                if (OnUpdateProgressBar != null)
                {
                    OnUpdateProgressBar(progressMessage, progress);
                }
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Notify finish action.
        /// </summary>
        /// <param name="byUser">true if finish is by user actions, false otherwise.</param>
        /// <param name="e">Exception if finished due to an error.</param>
        public void NotifyFinished(bool byUser, Exception e, CommissionTestResult failedResult)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyFinishedDelegate(NotifyFinished), byUser, e, failedResult);
                return;
            }

            try
            {
                // headline starts as the done header and message as null, and the cases below
                // override them. If no case applies (no exception, no failed result, not stopped
                // by the user and no LastResultData), message stays null when the MessageBox is
                // shown.
                string message     = null;
                string headline    = Dm.Dictionary["commTestDoneHeader"];
                MessageBoxIcon icon = MessageBoxIcon.Asterisk;

                if (e == null)
                {
                    // A failed result is checked before byUser, so a reported parameter failure
                    // takes precedence over a user stop. It is shown with the Hand icon.
                    if (failedResult != null)
                    {
                        // The value from GetRowCommissioningRowIndex is cast to
                        // CommissioningTestGridRows. The enum member's name is then the Dictionary
                        // key for the parameter's display name.
                        CommissioningTestGridRows row = (CommissioningTestGridRows)(Components.CommissioningTestParamsTable.GetRowCommissioningRowIndex(failedResult.TargetParameterDisplayed));
                        string failedParamName        = Dictionary[row.ToString()];
                        message = string.Format(Dictionary["msgCommissioningTestFailedNoTrip"], failedParamName);
                        icon    = MessageBoxIcon.Hand;
                    }
                    else if (byUser == true)
                    {
                        message  = Dictionary["commTestEndByUserMessageMessage"];
                        headline = Dm.Dictionary["commTestEndByUserMessageHeader"];
                        icon     = MessageBoxIcon.Exclamation;
                    }
                    else if (Dm.CommissioningTester.LastResultData != null)
                    {
                        /* Update commissioning test last results UI */
                        UpdateCommissioningTestResultUI(Dm.CommissioningTester.LastResultData);
                        // Only a normal finish with stored results reaches this case. It is the
                        // only case that refreshes the last-success label, and its headline is
                        // taken from Dictionary rather than Dm.Dictionary.
                        message   = Dictionary["commTestDoneMessage"];
                        headline  = Dictionary["commTestDoneHeader"];
                    }
                }
                else
                {
                    // Every exception gets the Hand icon. Rethrowing e lets the typed catch
                    // clauses below pick the message by exception type; the first matching clause
                    // wins, so the specific types come before the general Exception.
                    icon = MessageBoxIcon.Hand;
                    try
                    {
                        throw e;
                    }
                    catch (SEExceptionCommissioningTestErrorReceived exceptionCommTestErrorReceived)
                    {
                        // Here the enum member's name itself is formatted into the message,
                        // without the Dictionary lookup that the failed-result case uses.
                        string paramName = ((CommissioningTestGridRows)(Components.CommissioningTestParamsTable.GetRowCommissioningRowIndex(exceptionCommTestErrorReceived.Result.TargetParameterDisplayed))).ToString();
                        string paramErrorMessage = string.Format(Dictionary["commTestErrorReceivedMessage"], paramName);
                        message = paramErrorMessage;
                        headline = Dictionary["commTestErrorReceivedHeader"];
                    }
                    catch (SEExceptionCommandNotSupportedException exceptionCommandNotSupported)
                    {
                        DeviceType type     = exceptionCommandNotSupported.DeviceType;
                        SWVersion minVersion = exceptionCommandNotSupported.RequiredVersion;
                        // If RequiredVersion is null, message stays null and headline stays the
                        // done header. Otherwise the version is shown as Major.Minor.Build (Major
                        // 3, Minor 12, Build 5 gives 3.12.5), and the device type's enum name is
                        // the Dictionary key for its display name.
                        if (minVersion != null)
                        {
                            message   = string.Format(
                                            Dictionary["generalMessageErrorCommandNotSupportedMessage"],
                                            Dictionary[type.ToString()],
                                            string.Format(@"{0}.{1}.{2}", minVersion.Major, minVersion.Minor, minVersion.Build)
                                        );
                            headline  = Dictionary["generalMessageErrorCommandNotSupportedHeader"];
                        }
                    }
                    catch (SEExceptionCommandNackReceived)
                    {
                        message  = Dictionary["generalMessageErrorNackRecievedMessage"];
                        headline = Dictionary["generalMessageErrorNackRecievedHeader"];
                    }
                    catch (TimeoutException)
                    {
                        message  = Dictionary["generalMessageErrorTimeoutMessage"];
                        headline = Dictionary["generalMessageErrorTimeoutHeader"];
                    }
                    catch (Exception ex)
                    {
                        // The exception's Message text itself is used as the Dictionary key for
                        // the message shown.
                        message  = Dictionary[ex.Message];
                        headline = Dictionary["generalMessageErrorHeader"];
                    }
                }

                // The cleanup runs for every outcome and happens before the modal MessageBox: the
                // main bar ends with unlock, the per-test value is zeroed, the report button
                // follows LastResultData and the start button is relabeled. Because this runs
                // inside Invoke, the tester's thread waits until the box is closed.
                if (OnEndProgressBar != null)
                {
                    OnEndProgressBar(true);
                }

                pbrCommTestPerTest.Value = 0;

                btnDeviceDataToolsCommTestSaveDataToReport.Enabled = (Dm.CommissioningTester.LastResultData != null);
                btnDeviceDataToolsCommTestStart.Text = Dictionary["btnDeviceDataToolsCommTestStart"];
                MessageBox.Show(message, headline, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Notify log message.
        /// </summary>
        /// <param name="message">log message</param>
        public void NotifyLog(string message)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyLogDelegate(NotifyLog), message);
                return;
            }
        }

        /// <summary>
        /// Notify chagning state
        /// </summary>
        public void NotifyCommTestPerTestStart()
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyCommTestPerTestStartDelegate(NotifyCommTestPerTestStart));
                return;
            }

            try
            {
                // The bar is reset to 0 of 100 with empty text and then shown. This runs at the
                // start of each parameter test, and NotifyStart also calls it.
                StartCommTestPerTestProgressBar();
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Notify per test update 
        /// </summary>
        /// <param name="text">Progress text</param>
        /// <param name="progress">Current progress</param>
        public void NotifyCommTestPerTestUpdate(string text, int progress)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyCommTestPerTestUpdateStateDelegate(NotifyCommTestPerTestUpdate), text, progress);
                return;
            }

            try
            {
                // progress goes straight into the bar, whose range StartCommTestPerTestProgressBar
                // set to 0 to 100. Unlike NotifyUpdateState, text replaces the bar text without a
                // Dictionary lookup.
                SetCommTestPerTestProgressValue(text, progress);
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Nofity per test  finished
        /// </summary>
        public void NotifyCommTestPerTestFinished()
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyCommTestPerTestFinishedDelegate(NotifyCommTestPerTestFinished));
                return;
            }

            try
            {
                // NotifyFinished only zeroes the per-test bar, so hiding it depends on this call.
                // StopCommTest also makes this call directly.
                EndCommTestPerTestProgressBar();
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Clears UI and prepares for new test to execute.
        /// </summary>
        public void NotifyCommTestClearResults()
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyCommTestClearResultsDelegate(NotifyCommTestClearResults)); 
                return; 
            }

            try
            {
                // This empties the per-parameter results in the table. StopCommTest calls it
                // directly after a user stop, and the tester calls it to start a run from an empty
                // table.
                commissioningTestParamsTable.ClearCommissioningTestTable();
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        /// <summary>
        /// Notifies for a specific result of a specific parameter during the commissioning test.
        /// </summary>
        /// <param name="inverterDsp">The inverter DSP.</param>
        /// <param name="result">The result.</param>
        public void NotifyCommTestResult(SEInverterDSP inverterDsp, CommissionTestResult result)
        {
            if (InvokeRequired == true)
            {
                Invoke(new NotifyCommTestResultDelegate(NotifyCommTestResult), inverterDsp, result);
                return;
            }

            try
            {
                // Results arrive one parameter at a time during a run. The table places each one
                // using the inverter DSP and result it is given unchanged.
                commissioningTestParamsTable.UpdateValuesForCommissioningTest(inverterDsp, result);
            }
            catch (Exception)
            {
                // $REV - Nothing to do - here we don't want any log if, for any reason, the commissioning test
                // control will not be able to manipulate the screen - there is nothing to do in such case.
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts progress bar with commissioning test specific configurations.
        /// </summary>
        private void StartCommTestPerTestProgressBar()
        {
            // Minimum and Maximum are set before Value so that 0 is always within range. The bar
            // is shown only after the reset, so a previous run's value never appears.
            pbrCommTestPerTest.Minimum = 0;
            pbrCommTestPerTest.Maximum = 100;
            pbrCommTestPerTest.Value = 0;
            pbrCommTestPerTest.BarText = "";

            pbrCommTestPerTest.Visible = true;
        }

        /// <summary>
        /// Sets values to progress bar.
        /// </summary>
        /// <param name="text">progress message</param>
        /// <param name="value">progress value</param>
        private void SetCommTestPerTestProgressValue(string text, int value)
        {
            pbrCommTestPerTest.Value = value;
            pbrCommTestPerTest.BarText = text;
        }

        /// <summary>
        /// Configures progress bar after commissioning test finished.
        /// </summary>
        private void EndCommTestPerTestProgressBar()
        {
            // The bar is hidden before it is cleared, leaving it empty for the next
            // StartCommTestPerTestProgressBar.
            pbrCommTestPerTest.Visible = false;
            pbrCommTestPerTest.Value = 0;
            pbrCommTestPerTest.BarText = "";
        }

        /// <summary>
        /// Updates date time of last successful commissioning test in UI from commissioning test results data container.
        /// </summary>
        /// <param name="resultData">commissioning test resuts data container.</param>
        private void UpdateCommissioningTestResultUI(CommissioningTestResultData resultData)
        {
            string text = null;
            // Only TestEndSuccessTime is shown. The format arguments by index are {0} day, {1}
            // month, {2} year, {3} hour, {4} minute and {5} second, so the
            // msgCommissioningTestReportDate text decides their order and padding.
            if (resultData != null)
            {
                DateTime prodDate = resultData.TestEndSuccessTime;
                text = string.Format(
                    Dictionary["msgCommissioningTestReportDate"],prodDate.Day, prodDate.Month,
                    prodDate.Year, prodDate.Hour, prodDate.Minute, prodDate.Second);
            }
            else
            {
                // With no result data, the label falls back to the Dictionary entry keyed by its
                // own Name.
                text = Dictionary[lblDeviceDataToolsCommTestControlLastTestEndTimeValue.Name]; 
            }
            lblDeviceDataToolsCommTestControlLastTestEndTimeValue.Text = text;
        }

        /// <summary>
        /// Generates the report for the last commissioning test.
        /// </summary>
        private void GenerateReport()
        {
            // Without a stored last result nothing happens. NotifyFinished enables the button only
            // when a result exists.
            if (Dm.CommissioningTester.LastResultData != null)
            {

                string fileName = null;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter           = "Configuration Tool commissioning test reports (*.pdf)|*.pdf";
                saveFileDialog.RestoreDirectory = true;
                // AddExtension together with DefaultExt pdf appends .pdf when the user types a
                // name without an extension.
                saveFileDialog.AddExtension     = true;
                saveFileDialog.AutoUpgradeEnabled   = true;
                saveFileDialog.CheckFileExists      = false;
                saveFileDialog.CheckPathExists      = false;
                saveFileDialog.DefaultExt           = @"pdf";
                saveFileDialog.ShowHelp             = false;
                saveFileDialog.SupportMultiDottedExtensions = false;
                saveFileDialog.ValidateNames                = true;
                saveFileDialog.Title = "Save Configuration Tool commissioning test report";
                // Passing this as owner makes the dialog modal to the view's window.
                DialogResult result = saveFileDialog.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    fileName = saveFileDialog.FileName;
                }

                // Cancel leaves fileName null, and an OK with an empty name is handled the same
                // way, so no report is written.
                if (string.IsNullOrEmpty(fileName) == true)
                {
                    return;
                }

                SEProduct selectedProduct = Dm.GetSelectedProduct();
                if (selectedProduct == null)
                {
                    return;
                }
                CommissioningTestResultData resultsData = Dm.CommissioningTester.LastResultData;
                CommissioningTestReport pdfReport = new CommissioningTestReport();
                // The report takes the serial number of the currently selected product and the
                // Results of the last run, and is written to the path the user chose.
                pdfReport.CreatePDF(selectedProduct.DataSystemStatus.ProductSerialNumber, resultsData.Results, fileName);
            }
        }

        /// <summary>
        /// Handles start commissioning test buttton OnClick event.
        /// </summary>
        private void HandleCommTestStartButton()
        {
            // One button both starts and stops the test. The tester's running state decides which
            // action runs, not the button text.
            if (Dm.CommissioningTester.IsCommTestRunning() == true)
            {
                StopCommTest();
            }
            else
            {
                StartCommTest();
            }
        }

        /// <summary>
        /// Starts commissioning test.
        /// </summary>
        private void StartCommTest()
        {
            // A missing product, a product that is not an Inverter or a missing DSP returns
            // silently. The three device-state checks below each show a message before returning,
            // in this order: no data, turned off, not producing.
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            if (selectedProduct == null)
            {
                return;
            }

            if ((selectedProduct is Inverter) == false)
            {
                return;
            }
            var inverter = (Inverter)selectedProduct;
            var inverterDsp = inverter.GetInverterDSP();
            if (inverterDsp == null)
            {
                return;
            }

            // This is the same LastProductionStatus the polling thread shows, so a refusal here
            // agrees with the status label the user sees.
            DspOperatingData operationData = inverterDsp.LastProductionStatus;
            if (operationData == null)
            {
                MessageBox.Show(Dictionary["commTestNoOperatingDataMessage"], Dictionary["commTestNoOperatingDataHeader"],
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return; 
            }

            if (operationData.TurnedOn == false)
            {
                MessageBox.Show(Dictionary["commTestDeviceIsOffMessage"], Dictionary["commTestDeviceIsOffHeader"],
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            if (operationData.Producing == false)
            {
                MessageBox.Show(Dictionary["commTestDeviceIsNotProducingMessage"], Dictionary["commTestDeviceIsNotProducingHeader"],
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Passing this registers the view as the ISECommissioningTestNotifiable the tester
            // calls back. The button then switches to the label under the stop key
            // btnDeviceDataToolsCommTestStartEnd.
            Dm.CommissioningTester.Action_StartCommissioningTest(this);
            btnDeviceDataToolsCommTestStart.Text = Dm.Dictionary["btnDeviceDataToolsCommTestStartEnd"];
        }

        /// <summary>
        /// Stops commissioning test.
        /// </summary>
        private void StopCommTest()
        {
            // This runs on the UI thread from the button click, so the Notify calls below skip
            // Invoke and run their bodies directly.
            Dm.CommissioningTester.Action_StopCommissioningTest();

            // $REV - When aborting the thread, Timer should be killed and NotifyFinished callback from commissioning tester should
            // not happenn hence the UI will not be updated. We don't show any message on end - because we are leaving the commissioning test screen
            // and hence user already knows the commissioning test ended by itself.
            // Still - we need to end the progress bar handling - hence we execute directly the end happenning in 
            // the NotifyFinished method. We also need to stop the per parameters progress.
            NotifyFinished(true, null, null);
            // NotifyFinished with byUser true and both other arguments null reaches the
            // end-by-user case, which also resets the start button. After it, the per-test bar is
            // hidden, the table is emptied and the tester's thread is cleared.
            NotifyCommTestPerTestFinished();
            NotifyCommTestClearResults();
            Dm.CommissioningTester.ClearCommTestThread();
            btnDeviceDataToolsCommTestStart.Text = Dm.Dictionary["btnDeviceDataToolsCommTestStart"];
        }

        /// <summary>
        /// Production status updater thread function.
        /// </summary>
        private void UpdateProductionThreadFunc()
        {
            // The flag is checked only between passes. After FinalizeControl clears it, the thread
            // may run one more status update before it exits, unless Abort stops it first.
            while (_shouldUpdateDeviceProductionThreadBeActive == true)
            {
                try
                {                    
                    // UpdateProductionStatus runs on the UI thread through Invoke, which blocks
                    // this thread until it finishes, so one pass takes about a second plus the UI
                    // work. Exceptions from a pass, including those that Invoke passes back, are
                    // ignored until the next pass.
                    UpdateProductionStatus();
                }
                catch (Exception)
                {
                    //$REV - Nothing to do - if problem occurs in thread we just wait for next time, nothing to report.
                }
                
                try
                {
                    // Abort usually arrives during this sleep. The runtime raises a
                    // ThreadAbortException again at the end of the catch block, so the thread
                    // still ends even though the exception is caught.
                    Thread.Sleep(UPDATE_PRODUCTION_STATUS_THREAD_SLEEP);
                }
                catch (Exception)
                {
                    //$REV - Nothing to do - if problem occurs in the thread, we just wait for the next time, nothing to report.
                    //       this is done because it is usually exception (Thread abort) of end thread execution which happens before the end of the try/catch block.
                }
            }
        }
        /// <summary>
        /// Method used by the thread to update UI with device production information.
        /// </summary>
        private void UpdateProductionStatus()
        {
            // Whether called by the polling thread or directly, the rest of this method always
            // runs on the UI thread.
            if (InvokeRequired == true)
            {
                Invoke(new UpdateProductionStatusDelegate(UpdateProductionStatus));
                return;
            }
            
            // These are the same product, Inverter and DSP guards as in StartCommTest. If any
            // guard fails, the label and the button keep their previous state.
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            if (selectedProduct == null)
            {
                return;
            }

            if ((selectedProduct is Inverter) == false)
            {
                return;
            }
            var inverter = (Inverter)selectedProduct;
            var inverterDsp = inverter.GetInverterDSP();
            if (inverterDsp == null)
            {
                return;
            }

            DspOperatingData operationData = inverterDsp.LastProductionStatus;

            // Missing operating data counts as turned off and not producing, so the status falls
            // back to Offline.
            bool isTurnedOn = (operationData == null) ? false : operationData.TurnedOn;
            bool isProducing = (operationData == null) ? false : operationData.Producing;

            /* Set status text and color */
            string status = "Offline";
            Color prodColor = DataManager.COLOR_INVERTER_STATUS_OFFLINE;
            
            // while commissioning test is running we allow abort even if inverter status not good.
            bool isTestRunning = Dm.CommissioningTester.IsCommTestRunning();
            // While a test runs, the button is always enabled so the test can be stopped.
            // Otherwise it is enabled only when the inverter is both turned on and producing, so
            // "on but not producing" gives false, and so does "off".
            btnDeviceDataToolsCommTestStart.Enabled = isTestRunning ? true : (isTurnedOn) ? isProducing : false;
                        
            lblDeviceDataToolsCommTestProductionStatusStatus.Visible = true;

            if (isTurnedOn == true)
            {
                if (isProducing == true)
                {
                    status = "OnlineProducing";
                    prodColor = DataManager.COLOR_INVERTER_STATUS_ONLINE_PRODUCING;
                }
                else
                {
                    status = "OnlineNotProducing";
                    prodColor = DataManager.COLOR_INVERTER_STATUS_ONLINE_NOT_PRODUCING;
                }
            }


            // The Dictionary key is the label's Name with the status appended, so the key ends in
            // Offline, OnlineProducing or OnlineNotProducing.
            lblDeviceDataToolsCommTestProductionStatusStatus.Text = Dictionary[lblDeviceDataToolsCommTestProductionStatusStatus.Name + status];
            lblDeviceDataToolsCommTestProductionStatusStatus.ForeColor = prodColor;

            // DoEvents processes pending window messages, clicks included, before control returns
            // to the polling thread that is waiting in Invoke.
            Application.DoEvents();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Start / stop commissioning test button click.
        /// </summary>
        private void btnDeviceDataToolsCommTestStart_Click(object sender, EventArgs e)
        {
            // The button is disabled until the polling thread enables it from the production
            // status.
            HandleCommTestStartButton();
        }

        /// <summary>
        /// Save commissioning test data to report button click.
        /// </summary>
        private void btnDeviceDataToolsCommTestSaveDataToReport_Click(object sender, EventArgs e)
        {
            GenerateReport();
        }

        #endregion

        #region Delegates

        /* Delegates used to marshal calls from other threads to be handled by UI thread */

        public delegate void NotifyStartDelegate();

        /// <summary>
        /// Each delegate matches the signature of the method it wraps, so Invoke can pass the same
        /// arguments back onto the UI thread.
        /// </summary>
        public delegate void NotifyUpdateStateDelegate(string text, object[] paramsForMessage, int progress);

        public delegate void NotifyFinishedDelegate(bool byUser, Exception e, CommissionTestResult failedResult);

        public delegate void NotifyLogDelegate(string message);

        private delegate void ClearCommissioningTestTextsDelegate();

        public delegate void NotifyCommTestClearResultsDelegate();

        public delegate void NotifyCommTestFailedDelegate(CommissionTestResult result);

        public delegate void NotifyCommTestResultDelegate(SEInverterDSP inverterDsp, CommissionTestResult result);

        public delegate void NotifyCommTestPerTestStartDelegate();

        public delegate void NotifyCommTestPerTestUpdateStateDelegate(string text, int progress);

        public delegate void NotifyCommTestPerTestFinishedDelegate();

        private delegate void UpdateProductionStatusDelegate();

        #endregion
    }
}
