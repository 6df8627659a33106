/*
 * Shows an inverter's commissioning test limits in a read-only grid and marks test outcomes on it.
 * UpdateUI fills one row per parameter from the inverter's commissioning test parameters, asking
 * the inverter to read them from the device the first time. While that read runs, the inverter
 * calls back through the ISEParamUpdateNotifiable methods, and the control turns those calls into
 * progress bar events. Later, UpdateValuesForCommissioningTest finds a test's row by its fixed
 * position, then sets the status symbol, the row colour, the trip time and the result text.
 * ClearCommissioningTestTable removes those marks but keeps the names and limit values.
 */
namespace ConfigurationTool.Src.Ui.Components
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using ConfigurationTool.Src.Model.Devices.Base;
    using SelvaVio;
    using SelvaVio.CommissioningTest.CommTestData;
    using SelvaVio.Data;
    using SelvaVio.Devices;
    using BellaZa.Common;

    public partial class CommissioningTestParamsTable : SEUserControl, ISEParamUpdateNotifiable
    {
        /// <summary>
        /// Takes four arguments in order: the translated "reading parameters" text, the translated
        /// device name, the current index and the maximum.
        /// </summary>
        private const string FORMAT_READING_PARAMS = "{0} {1} {2} / {3}";
        private const string DICTIONARY_KEY_READING_PARAMS = "readingParamsFromData";
        /// <summary>
        /// These three colours and the three indicators below are picked by result type. A result
        /// type outside PASS, TESTING and FAIL gets a white background and no symbol.
        /// </summary>
        private static readonly Color COMMISSIONING_TEST_STATUS_COLOR_PASS = Color.LightGreen;
        private static readonly Color COMMISSIONING_TEST_STATUS_COLOR_TESTING = Color.LightGray;
        private static readonly Color COMMISSIONING_TEST_STATUS_COLOR_FAIL = Color.Salmon;
        private const string COMMISSIONING_TEST_STATUS_INDICATOR_PASS = "V";
        private const string COMMISSIONING_TEST_STATUS_INDICATOR_TESTING = "->";
        private const string COMMISSIONING_TEST_STATUS_INDICATOR_FAIL = "X";
        /// <summary>
        /// Values are cell indexes and follow the column order set in the designer: phase, name,
        /// value, trip time, result. Count is not a column; it only equals the number of columns.
        /// </summary>
        private enum CommissioningTestTableColumns
        {
            TestPhase = 0,
            Name,
            Value,
            TripTime,
            Result,
            Count
        };
        /// <summary>
        /// Maps each commissioning test target to a fixed grid row from 0 to 7, and returns -1 for
        /// any other target. Rows are addressed by position, so the result is right only when
        /// UpdateUI has added the rows in this same order.
        /// </summary>
        public static int GetRowCommissioningRowIndex(CommissionTestTarget target)
        {
            int result = -1;
            switch (target)
            {
                case CommissionTestTarget.OVP_276:
                    result = 0;
                    break;
                case CommissionTestTarget.OVP_288:
                    result = 1;
                    break;
                case CommissionTestTarget.UVP_184:
                    result = 2;
                    break;
                case CommissionTestTarget.UVP_196:
                    result = 3;
                    break;
                case CommissionTestTarget.OFP_1035:
                    result = 4;
                    break;
                case CommissionTestTarget.OFP_1041:
                    result = 5;
                    break;
                case CommissionTestTarget.UFP_970:
                    result = 6;
                    break;
                case CommissionTestTarget.UFP_964:
                    result = 7;
                    break;
            }
            return result;
        }
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;

        public CommissioningTestParamsTable()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This override and the other one-line overrides below only call the base implementation
        /// and add no behaviour of their own.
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
            dgvDeviceDataToolsCommTestData.Rows.Clear();
        }
        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();
            // Each translated text is looked up in Dictionary by the control's Name, so renaming a
            // control in the designer also changes its text key.
            lblDeviceDataToolsCommTestChecksHeader.Text = Dictionary[lblDeviceDataToolsCommTestChecksHeader.Name];
            colCommTestPhase.HeaderText = Dictionary[colCommTestPhase.Name];
            colCommTestName.HeaderText = Dictionary[colCommTestName.Name];
            colCommTestValue.HeaderText = Dictionary[colCommTestValue.Name];
            colCommTestTripTime.HeaderText = Dictionary[colCommTestTripTime.Name];
            colCommTestResult.HeaderText = Dictionary[colCommTestResult.Name];
        }
        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // Leaves the grid as it is when no inverter is selected or the firmware version is too
            // old for this control.
            if (selectedProduct == null || !IsOkByVersion
                || !(selectedProduct is Inverter)
                || !IsOkByVersion)
            {
                return;
            }

            Inverter inv = (Inverter)selectedProduct;
            SEInverterDSP dsp = inv.GetInverterDSP();
            // The device read runs only on the first update. This control is passed as the
            // notification target, so the ParamUpdate methods below receive the read's progress.
            if (!WasScreenUpdatedOnce)
            {
                inv.UpdateCommissioningTestParameters(this);
                WasScreenUpdatedOnce = true;
            }

            // Keys are taken in the dictionary's enumeration order, and that order sets the row
            // positions used by GetRowCommissioningRowIndex.
            Dictionary<ushort, ParamData> data = inv.GetCommissioningTestParameters();
            List<ushort> paramIndexs = data.Keys.ToList();
            // Clearing first rebuilds the grid from scratch, so repeated updates never add the
            // same rows twice.
            dgvDeviceDataToolsCommTestData.Rows.Clear();
            dsp.GetGridParameterTableCopy();
            foreach (ushort paramIndex in paramIndexs)
            {
                // The row's display name is the test type's enum name, translated later in
                // AddCommissioningTestRow.
                CommissioningTestGridRows testType = dsp.GetCommissioningTestGridRowTypeByIndex(paramIndex);
                String testTypeName = testType.ToString();
                ParamData pd = data[paramIndex];
                AddCommissioningTestRow(testTypeName, pd);
            }
        }
        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);
        }
        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);
        }
        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);
        }
        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
        }
        /// <summary>
        /// Adds one row with the phase, trip and result cells left empty. The Name cell holds the
        /// translated name, not the key, so a search by name must use the translated text.
        /// </summary>
        private void AddCommissioningTestRow(String name, ParamData paramData)
        {
            // Calculate and convert value
            String valueToShow = ParamData.ConvertValue(paramData.Value,
                                                        (ParamData.ParamType)paramData.Type,
                                                        paramData.Info.A,
                                                        paramData.Info.B,
                                                        paramData.Info.Rate);
            // The units key is translated through Dictionary and added after the converted value,
            // separated by a space.
            String units = paramData.Info.Units;
            String valueOfUnitToAdd = Dictionary[units];

            // Add the row
            dgvDeviceDataToolsCommTestData.Rows.Add("",
                                                       Dm.Dictionary[name],
                                                       valueToShow + " " + valueOfUnitToAdd,
                                                       "",
                                                       "");

            // Lays the grid out again right away so the new row is shown.
            dgvDeviceDataToolsCommTestData.PerformLayout();
        }
        /// <summary>
        /// Writes the trip time and result for the row whose Name cell matches the given name. It
        /// changes nothing when no row matches.
        /// </summary>
        private void UpdateCommissioningTestRow(String name, CommissionTestResult result)
        {
            // Get the row index
            int rowIndex = this.GetCommissioningTestRow(name);
            // A missing row comes back as -1, and this check turns that case into a silent return.
            if (rowIndex < 0 || rowIndex >= this.dgvDeviceDataToolsCommTestData.Rows.Count)
            {
                return;
            }

            // Update the row's values
            DataGridViewRow row = this.dgvDeviceDataToolsCommTestData.Rows[rowIndex];
            row.Cells[(int)CommissioningTestTableColumns.TripTime].Value = result.TripTime;
            row.Cells[(int)CommissioningTestTableColumns.Result].Value = result.Result.ToString();
        }
        /// <summary>
        /// Searches rows from the top and returns the first exact, case-sensitive match, or -1. A
        /// null Name cell is read as an empty string, so it never matches a non-empty name.
        /// </summary>
        private int GetCommissioningTestRow(String name)
        {
            // Search for the row
            int rowNumber = -1;
            int rowCount = this.dgvDeviceDataToolsCommTestData.Rows.Count;
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                DataGridViewRow row = this.dgvDeviceDataToolsCommTestData.Rows[rowIndex];
                DataGridViewCell nameCell = row.Cells[(int)CommissioningTestTableColumns.Name];
                string rowName = nameCell.Value != null ? nameCell.Value.ToString() : "";
                if (rowName.Equals(name))
                {
                    rowNumber = rowIndex;
                    break;
                }
            }
            return rowNumber;
        }
        /// <summary>
        /// Resets the phase symbol, trip time, result and background colour of every row, but keeps
        /// the names and values. The table can then be reused for a new test run without reading
        /// the parameters again.
        /// </summary>
        public void ClearCommissioningTestTable()
        {
            int rowCount = this.dgvDeviceDataToolsCommTestData.Rows.Count;
            int colCount = this.dgvDeviceDataToolsCommTestData.Columns.Count;

            // Iterate through all rows
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                DataGridViewRow row = this.dgvDeviceDataToolsCommTestData.Rows[rowIndex];

                // Clear all values
                row.Cells[(int)CommissioningTestTableColumns.TestPhase].Value = "";
                row.Cells[(int)CommissioningTestTableColumns.TripTime].Value = "";
                row.Cells[(int)CommissioningTestTableColumns.Result].Value = "";

                // Clear all colors
                for (int colIndex = 0; colIndex < colCount; colIndex++)
                {
                    DataGridViewCell cell = row.Cells[colIndex];
                    cell.Style.BackColor = Color.White;
                }
            }
        }
        /// <summary>
        /// Returns an empty string for a result type that has no indicator.
        /// </summary>
        private String GetCommissioningTestStatusIndicatorByResultType(CommissionTestResultType result)
        {
            String indicator = "";
            switch (result)
            {
                case CommissionTestResultType.PASS:
                    indicator = COMMISSIONING_TEST_STATUS_INDICATOR_PASS;
                    break;
                case CommissionTestResultType.TESTING:
                    indicator = COMMISSIONING_TEST_STATUS_INDICATOR_TESTING;
                    break;
                case CommissionTestResultType.FAIL:
                    indicator = COMMISSIONING_TEST_STATUS_INDICATOR_FAIL;
                    break;
            }
            return indicator;
        }
        /// <summary>
        /// Defaults to white, the same colour that ClearCommissioningTestTable sets.
        /// </summary>
        private Color GetCommissioningTestStatusColorByResultType(CommissionTestResultType result)
        {
            Color commissioningTestStatusColor = Color.White;
            switch (result)
            {
                case CommissionTestResultType.PASS:
                    commissioningTestStatusColor = COMMISSIONING_TEST_STATUS_COLOR_PASS;
                    break;
                case CommissionTestResultType.TESTING:
                    commissioningTestStatusColor = COMMISSIONING_TEST_STATUS_COLOR_TESTING;
                    break;
                case CommissionTestResultType.FAIL:
                    commissioningTestStatusColor = COMMISSIONING_TEST_STATUS_COLOR_FAIL;
                    break;
            }
            return commissioningTestStatusColor;
        }
        /// <summary>
        /// Writes the status symbol only into the phase column, but colours every cell of the row.
        /// The target must map to an existing row: for an unmapped target the index is -1, and
        /// indexing the rows with it throws.
        /// </summary>
        private void UpdateRowTestedForCommissioningTest(CommissionTestTarget target, CommissionTestResultType resultType)
        {
            String commissioningTestStatusIndicator = GetCommissioningTestStatusIndicatorByResultType(resultType);
            Color commissioningTestStatusColor = GetCommissioningTestStatusColorByResultType(resultType);
            int rowIndex = GetRowCommissioningRowIndex(target);
            DataGridViewRow row = this.dgvDeviceDataToolsCommTestData.Rows[rowIndex];
            int colCount = this.dgvDeviceDataToolsCommTestData.Columns.Count;

            // Iterate through each column and set it's color
            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                DataGridViewCell cell = row.Cells[colIndex];
                if (colIndex == (int)CommissioningTestTableColumns.TestPhase)
                {
                    cell.Value = commissioningTestStatusIndicator;
                }
                cell.Style.BackColor = commissioningTestStatusColor;
            }
        }
        /// <summary>
        /// Sets the status, colour, trip time and result text of the row that belongs to the test
        /// target. A null result names no target, so no row is changed.
        /// </summary>
        public void UpdateValuesForCommissioningTest(SEInverterDSP invDsp, CommissionTestResult result)
        {
            String value = "";
            CommissionTestResultType resultType = CommissionTestResultType.FAIL;
            String tripTime = "";
            if (result != null)
            {
                // For example, ValueTripped 253.456 with units "V" and a PASS result gives "253.46
                // V (" followed by the translated PASS text and ")". Any other result type gives
                // "253.46 V" with no suffix.
                value = String.Format("{0:0.00} {1}{2}",
                    result.ValueTripped,
                    invDsp.GetCommissioningTestUnits(result.TargetParameterDisplayed),
                    result.Result == CommissionTestResultType.PASS ? " (" + Dm.Dictionary[CommissionTestResultType.PASS.ToString()] +  ")" : "");
                resultType = result.Result;
                tripTime = result.TripTime.ToString();
            }
            if (result == null)
            {
                return;
            }
            // Get the row to update
            int rowIndex = GetRowCommissioningRowIndex(result.TargetParameterDisplayed);
            DataGridViewRow row = dgvDeviceDataToolsCommTestData.Rows[rowIndex];

            // Update the trip time column
            UpdateRowTestedForCommissioningTest(result.TargetParameterDisplayed, resultType);
            // A trip time is shown only for a passed test. A result that is TESTING or FAIL shows
            // the translated name of its result type instead of the value.
            row.Cells[(int)CommissioningTestTableColumns.TripTime].Value = resultType == CommissionTestResultType.PASS ? tripTime : "";
            row.Cells[(int)CommissioningTestTableColumns.Result].Value = resultType == CommissionTestResultType.PASS ? value : Dm.Dictionary[resultType.ToString()];
        }
        /// <summary>
        /// Called when the parameter read starts, and opens the progress bar with both lock flags
        /// set.
        /// </summary>
        public void ParamUpdateStarted(ushort[] paramsToUpdate, DeviceType type)
        {
            if (this.OnStartProgressBar != null)
            {
                this.OnStartProgressBar(true, true);
            }
        }
        /// <summary>
        /// Reports progress for one retrieved parameter. For example, index 3 with max 8 gives 3.0
        /// / 8.0 * 100 = 37.5, which the cast truncates to 37 percent. Both values are converted to
        /// double first, because integer division would give 0 for every index below max.
        /// </summary>
        public void ParamUpdateDataRetrieved(ushort paramIndex, int index, int max, DeviceType type)
        {
            String deviceName = Dictionary[type.ToString()];
            String readDataStr = FORMAT_READING_PARAMS;
            String paramsStr = Dictionary[DICTIONARY_KEY_READING_PARAMS];
            double p = (double)index;
            double m = (double)max;

            int percent = (int)(p / m * 100);
            if (this.OnUpdateProgressBar != null)
            {
                this.OnUpdateProgressBar(String.Format(readDataStr, paramsStr, deviceName, index, max), percent);
            }

            // Processes pending window messages so the progress bar repaints during the read.
            // Other queued UI events may also run at this point.
            Application.DoEvents();
        }
        public void ParamUpdateEnded(DeviceType type)
        {
            if (this.OnEndProgressBar != null)
            {
                this.OnEndProgressBar(true);
            }
        }
        /// <summary>
        /// Closes the progress bar in the same way as a normal end, so the UI is unlocked after an
        /// error too. The error key is not shown here.
        /// </summary>
        public void ParamUpdateError(string errorKey, DeviceType type)
        {
            if (this.OnEndProgressBar != null)
            {
                this.OnEndProgressBar(true);
            }
        }
        /// <summary>
        /// This handler and the five below pass their arguments on unchanged to this control's own
        /// subscribers. Nothing is raised when no one has subscribed.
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
        public delegate void NotifyDataChangedEventHandler(bool isDataChanged);
    }
}
