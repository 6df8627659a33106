/*
 * Shows the grid parameters of the selected inverter's DSP as table rows, lets the user edit the
 * Value column within each parameter's access level and range, and gathers the edited values for
 * writing. UpdateUI reads the parameters, rebuilds the rows in index order, then calls
 * UpdateParamDataChanged, which rescans every row through GetCellInfoData and raises
 * NotifyDataChanged. CellMouseEnter locks or unlocks a value cell, and CellEndEdit validates,
 * styles and rescans. UpdateParametersAfterUpdate stores changed values into the DSP and returns
 * copies of them. The ParamUpdate callbacks turn the device read into progress bar events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ConfigurationTool.Properties;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Data;
using SelvaVio.Devices;
using BellaZa.Common;

namespace ConfigurationTool.Src.Ui.Components
{
    public class DeviceGridParamsTable : SEUserControl, ISEParamUpdateNotifiable
    {
        /// <summary>
        /// Raised by UpdateParamDataChanged with true only when at least one row differs from the
        /// stored value and no row is empty.
        /// </summary>
        public delegate void NotifyDataChangedEventHandler(bool isDataChanged);
        public event NotifyDataChangedEventHandler NotifyDataChanged;

        /// <summary>
        /// Raised from the ParamUpdate callbacks during a device read, and relayed unchanged by the
        /// seuc_ handlers.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;

        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;

        /// <summary>
        /// Cell positions in each row; the order must match the column order added in
        /// InitializeComponent and the argument order of Rows.Add in UpdateParamRow. Count is not a
        /// column and equals the number of columns.
        /// </summary>
        private enum GridParamTableColumns
        {
            Index,
            OriginalName,
            Name,
            Value,
            Units,
            Notes,
            Count
        }

        /// <summary>
        /// Filled as reading text, device text, current index, total, e.g. index 3 of 12 ends in "3
        /// / 12".
        /// </summary>
        private const String FORMAT_READING_PARAMS = "{0} {1} {2} / {3}";
        private const String DICTIONARY_KEY_READING_PARAMS = "readingParamsFromData";

        public DeviceGridParamsTable()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This override and the other one-line overrides below only defer to the base control.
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
            // Removing the rows also drops any pending edits and per-cell styles.
            this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Clear();
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            // Each header text is looked up in the dictionary by the control's Name.
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Text = Dictionary[this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Name];
            this.colDevParamIndex.HeaderText = Dictionary[this.colDevParamIndex.Name];
            this.colDevParamNameOriginal.HeaderText = Dictionary[this.colDevParamNameOriginal.Name];
            this.colDevParamName.HeaderText = Dictionary[this.colDevParamName.Name];
            this.colDevParamValue.HeaderText = Dictionary[this.colDevParamValue.Name];
            this.colDevParamUnits.HeaderText = Dictionary[this.colDevParamUnits.Name];
            this.colDevParamNotes.HeaderText = Dictionary[this.colDevParamNotes.Name];

            // Rows already in the table are translated again, so a language change reaches them
            // without a reload.
            this.UpdateParamDataTexts();
        }

        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // Nothing is shown when the base control reports the device version as too low.
            if (!this.IsOkByVersion)
            {
                return;
            }

            Inverter inverter = (selectedProduct != null && selectedProduct is Inverter) ? (Inverter)selectedProduct : null;

            if (inverter == null)
            {
                return;
            }

            // The first call passes this control as the notification target, so the read reports
            // back through ParamUpdateStarted, ParamUpdateDataRetrieved, ParamUpdateEnded or
            // ParamUpdateError.
            if (!this.WasScreenUpdatedOnce)
            {
                inverter.UpdateGridParameters(this);
                this.WasScreenUpdatedOnce = true;
            }

            Dictionary<ushort, ParamData> dataParameters = inverter.GetDSPGridParameters();

            // The table is rebuilt from scratch on every call, so edits not yet written are
            // replaced by the stored values.
            this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Clear();

            if (dataParameters != null && dataParameters.Count > 0)
            {
                List<ushort> paramIdList = dataParameters.Keys.ToList();

                // Sorting the ids puts rows in parameter index order, e.g. keys 12, 3, 7 give rows
                // 3, 7, 12.
                paramIdList.Sort();

                for (int j = paramIdList.Count, i = 0; i < j; i++)
                {
                    ushort paramId = paramIdList[i];
                    ParamData paramData = dataParameters[paramId];

                    this.UpdateParamRow(paramData);
                }
            }

            // Rescans the new rows so listeners learn that nothing is changed right after a
            // reload.
            this.UpdateParamDataChanged();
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
        /// Compares one row's Value cell with the stored parameter and its limits, returning
        /// emptiness, out-of-range and changed flags plus the display texts of the stored value,
        /// minimum and maximum. Used for one cell after an edit and for every row when the table is
        /// rescanned.
        /// </summary>
        private ParamInfo GetCellInfoData(int row)
        {
            ParamInfo result = new ParamInfo();
            SEProduct product = Dm.GetSelectedProduct();

            // Without a device that has a DSP the result keeps whatever values ParamInfo starts
            // with.
            if (product == null || !(product is SEPLCAbleDevice))
            {
                return result;
            }

            SEPLCAbleDevice device = (SEPLCAbleDevice)product;
            SEDSP dsp = device.GetDSPWithPower();
            // The Index cell must hold text that parses as ushort; rows added by UpdateParamRow
            // always carry the parameter index there.
            ushort paramIndex = ushort.Parse(this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[row].Cells[(int)GridParamTableColumns.Index].Value.ToString());
            Object paramValue = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[row].Cells[(int)GridParamTableColumns.Value].Value;
            String paramValueAsString = (paramValue != null) ? paramValue.ToString() : "";
            ParamData paramData = dsp.GetGridParameter(paramIndex);

            // The stored raw value is turned into the same display text the cell was filled with,
            // using the parameter's A, B and Rate.
            result.ValueStored = ParamData.ConvertValue(paramData.Value, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);

            Object revertedValue = "";

            // If reverting the typed text throws, revertedValue stays an empty string, which then
            // fails to parse in the type branch below and flags the row.
            try
            {
                revertedValue = ParamData.RevertValue(paramValueAsString, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);
            }
            catch (Exception ex)
            {
            }

            // Emptiness is taken from the text as typed, before it is replaced with a zero below.
            result.IsEmpty = String.IsNullOrEmpty(paramValueAsString);

            switch ((ParamData.ParamType)paramData.Type)
            {
                case ParamData.ParamType.I16:
                {
                    // An empty cell is parsed as zero so the range checks still run; the IsEmpty
                    // flag set above is what callers act on.
                    paramValueAsString = String.IsNullOrEmpty(paramValueAsString) ? "0" : paramValueAsString;
                    result.Min = paramData.Info.Min;
                    result.Max = paramData.Info.Max;
                    // The limits go through the same conversion as the value, so the comparison is
                    // made in display units.
                    result.Min = ParamData.ConvertValue(result.Min, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);
                    result.Max = ParamData.ConvertValue(result.Max, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);

                    // Any parse failure in this block marks the row as both out of range and
                    // changed.
                    try
                    {
                        UInt32 valueToCheck = UInt32.Parse(revertedValue.ToString());
                        Console.WriteLine(valueToCheck);

                        Single min = Single.Parse(result.Min);
                        Single max = Single.Parse(result.Max);
                        Single value = Single.Parse(paramValueAsString);
                        Single valueStored = Single.Parse(result.ValueStored);

                        // With limits "0" and "50", a typed "60" is out of range; a typed "20"
                        // against a stored "25" is in range and changed.
                        result.IsOutOfRange = value < min || value > max;
                        result.IsDataChanged = value != valueStored;
                    }
                    catch (Exception ex)
                    {
                        result.IsOutOfRange = true;
                        result.IsDataChanged = true;
                    }
                }
                break;
                case ParamData.ParamType.I32:
                {
                    // The I32 branch differs from I16 only in the zero text used for an empty cell
                    // and in how the reverted value is parsed.
                    paramValueAsString = String.IsNullOrEmpty(paramValueAsString) ? "0.0" : paramValueAsString;
                    result.Min = paramData.Info.Min;
                    result.Max = paramData.Info.Max;
                    result.Min = ParamData.ConvertValue(result.Min, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);
                    result.Max = ParamData.ConvertValue(result.Max, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);

                    try
                    {
                        Single singleValue = Single.Parse(revertedValue.ToString());
                        Console.WriteLine(singleValue);

                        Single min = Single.Parse(result.Min);
                        Single max = Single.Parse(result.Max);
                        Single value = Single.Parse(paramValueAsString);
                        Single valueStored = Single.Parse(result.ValueStored);

                        result.IsOutOfRange = value < min || value > max;
                        result.IsDataChanged = value != valueStored;
                    }
                    catch (Exception ex)
                    {
                        result.IsOutOfRange = true;
                        result.IsDataChanged = true;
                    }
                }
                break;
                case ParamData.ParamType.U16:
                {
                    // The U16 branch uses the same checks as I16, with a different parse of the
                    // reverted value.
                    paramValueAsString = String.IsNullOrEmpty(paramValueAsString) ? "0" : paramValueAsString;
                    result.Min = paramData.Info.Min;
                    result.Max = paramData.Info.Max;
                    result.Min = ParamData.ConvertValue(result.Min, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);
                    result.Max = ParamData.ConvertValue(result.Max, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);

                    try
                    {
                        Int32 valueToCheck = Int32.Parse(revertedValue.ToString());
                        Console.WriteLine(valueToCheck);

                        Single min = Single.Parse(result.Min);
                        Single max = Single.Parse(result.Max);
                        Single value = Single.Parse(paramValueAsString);
                        Single valueStored = Single.Parse(result.ValueStored);

                        result.IsOutOfRange = value < min || value > max;
                        result.IsDataChanged = value != valueStored;
                    }
                    catch (Exception ex)
                    {
                        result.IsOutOfRange = true;
                        result.IsDataChanged = true;
                    }
                }
                break;
                // Bit field values have no range check here; a change is any difference between
                // the cell text and the stored text.
                case ParamData.ParamType.BF16:
                {
                    result.IsOutOfRange = false;
                    result.IsDataChanged = !paramValueAsString.Equals(result.ValueStored);
                }
                break;
            }

            return result;
        }

        /// <summary>
        /// Adds a row for a parameter or, if a row with the same index exists, refreshes its value
        /// and notes. Parameters above the user's view level are skipped entirely.
        /// </summary>
        private void UpdateParamRow(ParamData paramData)
        {
            SEProduct product = Dm.GetSelectedProduct();

            if (product == null || paramData == null || paramData.Info == null)
            {
                return;
            }

            int accessLevelUser = (int)product.AccessLevelData.AccessLevel;

            // E.g. MinLevelView 2 with a user level of 1 leaves the parameter out of the table.
            if (paramData.Info.MinLevelView > accessLevelUser)
            {
                return;
            }

            int index = paramData.Index;
            // The untranslated name key is kept in the hidden OriginalName column so
            // UpdateParamDataTexts can translate it again later.
            String originalName = paramData.Info.NameKey;
            String name = this.Dictionary[originalName];
            String value = ParamData.ConvertValue(paramData.Value, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);
            String units = paramData.Info.Units;
            String unitsText = this.Dictionary[units];
            String notes = paramData.Info.NotesKey;
            String notesText = this.Dictionary[notes];

            // When the lookup gives back the notes key itself, the Notes cell is left blank
            // instead of showing the key.
            if (notesText.Equals(notes))
            {
                notesText = "";
            }

            int rowIndex = -1;

            // Linear search by parameter index; a row whose Index cell cannot be parsed is passed
            // over by the catch.
            for (int j = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count, i = 0; i < j; i++)
            {
                try
                {
                    DataGridViewRow row =this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[i];
                    int paramId = int.Parse(row.Cells[(int)GridParamTableColumns.Index].Value.ToString());

                    if (paramId == paramData.Index)
                    {
                        rowIndex = i;
                        break;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            if (rowIndex > -1 && rowIndex < this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count)
            {
                DataGridViewRow row = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[rowIndex];
                // Only value and notes are refreshed on an existing row; name and units keep their
                // earlier texts.
                row.Cells[(int)GridParamTableColumns.Value].Value = value;
                row.Cells[(int)GridParamTableColumns.Notes].Value = notesText;
            }
            else
            {
                // Argument order follows GridParamTableColumns. The new value cell is locked by the
                // user's level at once, as entering it with the pointer does again later.
                UpdateParamCellAccess(this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Add(index, originalName, name, value, unitsText, notesText), (int)GridParamTableColumns.Value);
            }

            this.dgvDeviceDataGridParamsDeviceBoardParameters.PerformLayout();
        }

        /// <summary>
        /// Runs after an edit of a Value cell: an empty cell is reported and left empty on a salmon
        /// background, an out-of-range value is reported and replaced by the stored value,
        /// otherwise the cell turns bold blue when it differs from the stored value.
        /// </summary>
        private void UpdateParamCellDataChanged(int row, int col)
        {
            if ((row < 0 || row >= this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count) || col != (int)GridParamTableColumns.Value)
            {
                return;
            }

            DataGridViewCell cell = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[row].Cells[(int)GridParamTableColumns.Value];
            ParamInfo cellInfo = GetCellInfoData(row);

            // The background is reset first so a cell marked salmon by an earlier empty entry
            // clears once it holds text again.
            cell.Style.BackColor = Color.White;

            if (cellInfo.IsEmpty)
            {
                string errorCaption = Dictionary["msgParamEmptyErrorTitle"];
                MessageBoxButtons errorButtons = MessageBoxButtons.OK;
                MessageBoxIcon errorIcon = MessageBoxIcon.Error;
                MessageBoxDefaultButton errorButton1 = MessageBoxDefaultButton.Button1;

                MessageBox.Show(Dictionary["msgParamEmptyErrorMessage"], errorCaption, errorButtons, errorIcon, errorButton1);

                cell.Style.ForeColor = Color.Black;
                cell.Style.Font = new Font(cell.InheritedStyle.Font.FontFamily, cell.InheritedStyle.Font.Size, FontStyle.Regular);
                cell.Style.BackColor = Color.Salmon;
                return;
            }

            if (cellInfo.IsOutOfRange)
            {
                string errorCaption = Dictionary["msgParamEntryErrorTitle"];
                MessageBoxButtons errorButtons = MessageBoxButtons.OK;
                MessageBoxIcon errorIcon = MessageBoxIcon.Error;
                MessageBoxDefaultButton errorButton1 = MessageBoxDefaultButton.Button1;

                // The message text receives the minimum and maximum display texts as format
                // arguments 0 and 1.
                MessageBox.Show(String.Format(Dictionary["msgParamEntryErrorMessage"], cellInfo.Min, cellInfo.Max),errorCaption, errorButtons, errorIcon, errorButton1);

                // Restoring the stored text makes the cell equal to the device value, so it is
                // drawn as unchanged.
                cell.Value = cellInfo.ValueStored;
                cell.Style.ForeColor = Color.Black;
                cell.Style.Font = new Font(cell.InheritedStyle.Font.FontFamily, cell.InheritedStyle.Font.Size, FontStyle.Regular);
                return;
            }

            cell.Style.ForeColor = cellInfo.IsDataChanged ? Color.Blue : Color.Black;
            cell.Style.Font = new Font(cell.InheritedStyle.Font.FontFamily, cell.InheritedStyle.Font.Size, cellInfo.IsDataChanged ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>
        /// Runs when the pointer enters a cell, so the Value cell's write lock is set from the
        /// current access level before an edit can start. E.g. a device level of 1 against
        /// MinLevelWrite 3 makes the cell read-only.
        /// </summary>
        private void UpdateParamCellAccess(int row, int col)
        {
            if ((row < 0 || row >= this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count) || col != (int)GridParamTableColumns.Value)
            {
                return;
            }

            SEProduct product = Dm.GetSelectedProduct();

            if (product == null || !(product is SEPLCAbleDevice))
            {
                return;
            }

            SEPLCAbleDevice device = (SEPLCAbleDevice)product;
            SEDSP dsp = device.GetDSPWithPower();
            ushort paramIndex = ushort.Parse(this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[row].Cells[(int)GridParamTableColumns.Index].Value.ToString());
            ParamData paramData = dsp.GetGridParameter(paramIndex);
            int accessLevelParameter = paramData.Info.MinLevelWrite;
            DataGridViewCell cell = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[row].Cells[(int)GridParamTableColumns.Value];

            cell.ReadOnly = (int)device.AccessLevelData.AccessLevel < accessLevelParameter;
        }

        /// <summary>
        /// Scans every row and ORs the per-row flags together, then reports a change only if no row
        /// is empty. E.g. one changed row plus one empty row reports false.
        /// </summary>
        public void UpdateParamDataChanged()
        {
            ParamInfo dataChanged = new ParamInfo();

            for (int j = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count, i = 0; i < j; i++)
            {
                ParamInfo cellInfo = GetCellInfoData(i);

                dataChanged.IsEmpty |= cellInfo.IsEmpty;
                dataChanged.IsOutOfRange |= cellInfo.IsOutOfRange;
                dataChanged.IsDataChanged |= cellInfo.IsDataChanged;
            }

            dataChanged.IsDataChanged = !dataChanged.IsEmpty && dataChanged.IsDataChanged;

            if (this.NotifyDataChanged != null)
            {
                this.NotifyDataChanged(dataChanged.IsDataChanged);
            }
        }

        /// <summary>
        /// Translates the name and notes of every row again from the key in the hidden OriginalName
        /// column. The notes key is the name key with "Notes" appended, so key K reads KNotes.
        /// </summary>
        private void UpdateParamDataTexts()
        {
            for (int j = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count, i = 0; i < j; i++)
            {
                DataGridViewRow row = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[i];
                DataGridViewCell cellOriginalName = row.Cells[(int)GridParamTableColumns.OriginalName];
                DataGridViewCell cellName = row.Cells[(int)GridParamTableColumns.Name];
                DataGridViewCell cellNotes = row.Cells[(int)GridParamTableColumns.Notes];
                string originalName = cellOriginalName.Value.ToString();
                string originalNotes = originalName + "Notes";

                cellName.Value = Dictionary[originalName];
                string notesText = Dictionary[originalNotes];
                cellNotes.Value = notesText.Equals(originalNotes) ? "" : notesText;
            }
        }

        /// <summary>
        /// Writes every row whose text differs from the stored display text into the DSP and
        /// returns copies of those parameters; the list is empty when nothing changed. Each Value
        /// cell must be non-null.
        /// </summary>
        public List<ParamData> UpdateParametersAfterUpdate(SEPLCAbleDevice plcAbleProduct)
        {
            List<ParamData> result = new List<ParamData>(0);
            bool isValueChanged = false;
            SEDSP dsp = plcAbleProduct.GetDSPWithPower();

            for (int j = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows.Count, i = 0; i < j; i++)
            {
                DataGridViewRow row = this.dgvDeviceDataGridParamsDeviceBoardParameters.Rows[i];

                if (row != null)
                {
                    DataGridViewCell cell = row.Cells[(int)GridParamTableColumns.Value];
                    ushort paramIndex = ushort.Parse(row.Cells[(int)GridParamTableColumns.Index].Value.ToString());
                    string paramValue = cell.Value.ToString();
                    ParamData paramData = dsp.GetGridParameter(paramIndex);
                    string paramDataValue = ParamData.ConvertValue(paramData.Value, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);

                    // The comparison is on text, not on number, so any textual difference counts
                    // as a change.
                    isValueChanged = !paramValue.Equals(paramDataValue);

                    if (isValueChanged)
                    {
                        // A copy is changed and returned, leaving the ParamData from the DSP
                        // untouched until SetGridParameter.
                        ParamData paramDataToUpdate = new ParamData(paramData);

                        paramDataToUpdate.Value = ParamData.RevertValue(paramValue, (ParamData.ParamType)paramData.Type, paramData.Info.A, paramData.Info.B, paramData.Info.Rate);

                        result.Add(paramDataToUpdate);

                        // After this the DSP holds the new value, so later calls to
                        // GetCellInfoData treat the row as unchanged.
                        dsp.SetGridParameter(paramDataToUpdate);

                        // Back to the plain style used for unchanged cells.
                        cell.Style.ForeColor = Color.Black;
                        cell.Style.Font = new Font(cell.InheritedStyle.Font.FontFamily, cell.InheritedStyle.Font.Size, FontStyle.Regular);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Starts the progress bar with both lock arguments set to true.
        /// </summary>
        public void ParamUpdateStarted(ushort[] paramsToUpdate, DeviceType type)
        {
            if (this.OnStartProgressBar != null)
            {
                this.OnStartProgressBar(true, true);
            }
        }

        public void ParamUpdateDataRetrieved(ushort paramIndex, int index, int max, DeviceType type)
        {
            string deviceText = Dictionary[type.ToString()];
            string progressBarText = FORMAT_READING_PARAMS;
            string stringReadingParamsFromData = Dictionary[DICTIONARY_KEY_READING_PARAMS];
            // Computed in double, so a max of zero throws no exception, though the cast then
            // yields no meaningful percentage. E.g. index 3 of 12 gives 25.
            int percentage = (int)(((double)index / (double)max) * 100);

            if (this.OnUpdateProgressBar != null)
            {
                this.OnUpdateProgressBar(String.Format(progressBarText, stringReadingParamsFromData, deviceText, index, max), percentage);
            }

            // Pumps pending window messages so the progress bar repaints while the read continues;
            // other queued UI events can also run here.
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
        /// A failed read closes the progress bar the same way as a normal end.
        /// </summary>
        public void ParamUpdateError(string errorKey, DeviceType type)
        {
            if (this.OnEndProgressBar != null)
            {
                this.OnEndProgressBar(true);
            }
        }

        private void dgvDeviceDataSettingsDeviceBoardParameters_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.UpdateParamCellAccess(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Validates and styles the edited cell first, then rescans the whole table so
        /// NotifyDataChanged reflects the new value.
        /// </summary>
        private void dgvDeviceDataSettingsDeviceBoardParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.UpdateParamCellDataChanged(e.RowIndex, e.ColumnIndex);
            this.UpdateParamDataChanged();
        }

        /// <summary>
        /// These handlers pass child control events on to this control's own subscribers unchanged.
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            if (this.OnStartProgressBar != null)
            {
                this.OnStartProgressBar(withLockMain, withLockTabs);
            }
        }

        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            if (this.OnUpdateProgressBar != null)
            {
                this.OnUpdateProgressBar(text, value);
            }
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (this.OnEndProgressBar != null)
            {
                this.OnEndProgressBar(withUnLock);
            }
        }

        private void seuc_OnNotifyTimeout()
        {
            if (this.OnNotifyTimeout != null)
            {
                this.OnNotifyTimeout();
            }
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            if (this.OnNotifyAckNotReceived != null)
            {
                this.OnNotifyAckNotReceived();
            }
        }

        private void seuc_OnNotifyNack()
        {
            if (this.OnNotifyNack != null)
            {
                this.OnNotifyNack();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The parameter table; its columns are indexed through GridParamTableColumns.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDeviceDataGridParamsDeviceBoardParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevParamIndex;
        /// <summary>
        /// Hidden column holding each row's untranslated name key.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevParamNameOriginal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevParamName;
        /// <summary>
        /// The only column whose cells UpdateParamCellAccess and UpdateParamCellDataChanged act on.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevParamValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevParamUnits;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevParamNotes;
        private System.Windows.Forms.Label lblDeviceDataGridParamsDeviceBoardParametersHeader;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDeviceDataGridParamsDeviceBoardParameters = new System.Windows.Forms.DataGridView();
            this.colDevParamIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevParamNameOriginal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevParamUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevParamNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceDataGridParamsDeviceBoardParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDeviceDataGridParamsDeviceBoardParameters
            // 
            this.dgvDeviceDataGridParamsDeviceBoardParameters.AllowUserToAddRows = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.AllowUserToDeleteRows = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.AllowUserToResizeColumns = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.AllowUserToResizeRows = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dgvDeviceDataGridParamsDeviceBoardParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevParamIndex,
            this.colDevParamNameOriginal,
            this.colDevParamName,
            this.colDevParamValue,
            this.colDevParamUnits,
            this.colDevParamNotes});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.Location = new System.Drawing.Point(7, 36);
            this.dgvDeviceDataGridParamsDeviceBoardParameters.MultiSelect = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.Name = "dgvDeviceDataGridParamsDeviceBoardParameters";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvDeviceDataGridParamsDeviceBoardParameters.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.ShowCellErrors = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.ShowEditingIcon = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.ShowRowErrors = false;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.Size = new System.Drawing.Size(735, 262);
            this.dgvDeviceDataGridParamsDeviceBoardParameters.TabIndex = 11;
            this.dgvDeviceDataGridParamsDeviceBoardParameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDeviceDataSettingsDeviceBoardParameters_CellEndEdit);
            this.dgvDeviceDataGridParamsDeviceBoardParameters.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDeviceDataSettingsDeviceBoardParameters_CellMouseEnter);
            // 
            // colDevParamIndex
            // 
            this.colDevParamIndex.HeaderText = "#";
            this.colDevParamIndex.Name = "colDevParamIndex";
            this.colDevParamIndex.ReadOnly = true;
            this.colDevParamIndex.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevParamIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevParamIndex.Width = 30;
            // 
            // colDevParamNameOriginal
            // 
            this.colDevParamNameOriginal.HeaderText = "";
            this.colDevParamNameOriginal.Name = "colDevParamNameOriginal";
            this.colDevParamNameOriginal.ReadOnly = true;
            this.colDevParamNameOriginal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevParamNameOriginal.Visible = false;
            // 
            // colDevParamName
            // 
            this.colDevParamName.HeaderText = "Name";
            this.colDevParamName.Name = "colDevParamName";
            this.colDevParamName.ReadOnly = true;
            this.colDevParamName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevParamName.Width = 200;
            // 
            // colDevParamValue
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.colDevParamValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.colDevParamValue.HeaderText = "Value";
            this.colDevParamValue.Name = "colDevParamValue";
            this.colDevParamValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevParamValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDevParamUnits
            // 
            this.colDevParamUnits.HeaderText = "Units";
            this.colDevParamUnits.Name = "colDevParamUnits";
            this.colDevParamUnits.ReadOnly = true;
            this.colDevParamUnits.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevParamUnits.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDevParamNotes
            // 
            this.colDevParamNotes.HeaderText = "Notes";
            this.colDevParamNotes.Name = "colDevParamNotes";
            this.colDevParamNotes.ReadOnly = true;
            this.colDevParamNotes.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevParamNotes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevParamNotes.Width = 280;
            // 
            // lblDeviceDataGridParamsDeviceBoardParametersHeader
            // 
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.AutoSize = true;
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Location = new System.Drawing.Point(6, 9);
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Name = "lblDeviceDataGridParamsDeviceBoardParametersHeader";
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Size = new System.Drawing.Size(177, 20);
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.TabIndex = 10;
            this.lblDeviceDataGridParamsDeviceBoardParametersHeader.Text = "Device Grid Parameters";
            // 
            // DeviceGridParamsTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Settings4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.dgvDeviceDataGridParamsDeviceBoardParameters);
            this.Controls.Add(this.lblDeviceDataGridParamsDeviceBoardParametersHeader);
            this.DoubleBuffered = true;
            this.Name = "DeviceGridParamsTable";
            this.Size = new System.Drawing.Size(749, 305);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceDataGridParamsDeviceBoardParameters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
