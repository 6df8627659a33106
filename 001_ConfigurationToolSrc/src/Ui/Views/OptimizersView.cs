/*
 * The optimizer tab: a table of the selected product's optimizer telemetry, and the controls that
 * reach the optimizer tools. The first allowed UpdateUI reads the paired optimizer IDs from the
 * comm board; after that every telemetry record the product receives refreshes the table. Force
 * asks the selected optimizer for telemetry at once, and Fast telemetry sets the telemetry speed
 * while the menus stay locked. Import checks a mapper file's or hand-entered optimizer list
 * against the detected ones, and adds a mapper file's optimizers to the table. Export writes the
 * table as an Excel sheet, a data file or a text file.
 */
using ConfigurationTool.Src.Data.FieldMapData;
using ConfigurationTool.Src.Model.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.Screens;
using GalroMex.SDP;
using SelvaVio.Exceptions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.Views
{
    public class OptimizersView : SEUserControl
    {
        #region Private Const

        /// <summary>
        /// Column order of the table; the names are also the dictionary keys of the headers, the
        /// same keys the Excel export uses.
        /// </summary>
        private enum OptimizerDataTableColumns
        {
            Index,
            OptimizerHexId,
            Power,
            Vin,
            Vout,
            Iin,
            Time,
            Count
        }

        private const string DICTIONARY_KEY_NO_DATA_YET = @"msgOptDataTableNoDataYet";
        private const string DICTIONARY_KEY_UPDATE_DATA_FROM_PRODUCT = @"msgRefreshScreenUpdateFromProduct";
        private const string FILE_FILTER_MAPPER = "Mapper files (*.xml)|*.xml|All files (*.*)|*.*";
        private const string FILE_FILTER_EXCEL = "Excel files (*.xls)|*.xls";
        private const string FILE_FILTER_DATA = "Data files (*.xml)|*.xml";
        private const string FILE_FILTER_TEXT = "Text files (*.txt)|*.txt";

        #endregion

        #region Events

        public delegate void OnUpdateTelemProgressEventHandler(bool isStarted, bool isLocked);

        /// <summary>
        /// Raised when fast telemetry is turned on (locked) or off (unlocked), so the main window
        /// keeps the user on this tab meanwhile.
        /// </summary>
        public event OnUpdateTelemProgressEventHandler OnUpdateTelemProgress;

        public new event OnStartProgressBarEventHandler OnStartProgressBar;
        public new event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public new event OnEndProgressBarEventHandler OnEndProgressBar;
        public new event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public new event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public new event OnNotifyNackHandler OnNotifyNack;

        #endregion

        #region Class Members

        /// <summary>
        /// The product whose telemetry event this view listens to, kept to detach from it.
        /// </summary>
        private SEPLCAbleDevice _connectedDevice;

        private DataGridView dgvOptimizersViewTelemetry;
        private Button btnOptimizersViewGetPairedOptimizers;
        private Button btnOptimizersViewForceTelemetry;
        private CheckBox chkOptimizersViewFastTelemetry;
        private Button btnOptimizersViewImport;
        private Button btnOptimizersViewExport;

        #endregion

        public OptimizersView() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvOptimizersViewTelemetry = new DataGridView();
            this.btnOptimizersViewGetPairedOptimizers = new Button();
            this.btnOptimizersViewForceTelemetry = new Button();
            this.chkOptimizersViewFastTelemetry = new CheckBox();
            this.btnOptimizersViewImport = new Button();
            this.btnOptimizersViewExport = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptimizersViewTelemetry)).BeginInit();
            this.SuspendLayout();
            this.dgvOptimizersViewTelemetry.AllowUserToAddRows = false;
            this.dgvOptimizersViewTelemetry.AllowUserToDeleteRows = false;
            this.dgvOptimizersViewTelemetry.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOptimizersViewTelemetry.BackgroundColor = Color.White;
            this.dgvOptimizersViewTelemetry.Location = new Point(4, 4);
            this.dgvOptimizersViewTelemetry.MultiSelect = false;
            this.dgvOptimizersViewTelemetry.Name = "dgvOptimizersViewTelemetry";
            this.dgvOptimizersViewTelemetry.ReadOnly = true;
            this.dgvOptimizersViewTelemetry.RowHeadersVisible = false;
            this.dgvOptimizersViewTelemetry.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOptimizersViewTelemetry.Size = new Size(747, 296);
            this.dgvOptimizersViewTelemetry.TabIndex = 0;
            for (int col = 0; col < (int)OptimizerDataTableColumns.Count; col++)
            {
                string name = ((OptimizerDataTableColumns)col).ToString();
                this.dgvOptimizersViewTelemetry.Columns.Add(name, name);
            }
            InitializeButton(this.btnOptimizersViewGetPairedOptimizers, "btnOptimizersViewGetPairedOptimizers", 4, 1, this.btnOptimizersViewGetPairedOptimizers_Click);
            InitializeButton(this.btnOptimizersViewForceTelemetry, "btnOptimizersViewForceTelemetry", 134, 2, this.btnOptimizersViewForceTelemetry_Click);
            this.chkOptimizersViewFastTelemetry.Location = new Point(264, 310);
            this.chkOptimizersViewFastTelemetry.Name = "chkOptimizersViewFastTelemetry";
            this.chkOptimizersViewFastTelemetry.Size = new Size(200, 30);
            this.chkOptimizersViewFastTelemetry.TabIndex = 3;
            this.chkOptimizersViewFastTelemetry.CheckedChanged += new EventHandler(this.chkOptimizersViewFastTelemetry_CheckedChanged);
            InitializeButton(this.btnOptimizersViewImport, "btnOptimizersViewImport", 503, 4, this.btnOptimizersViewImport_Click);
            InitializeButton(this.btnOptimizersViewExport, "btnOptimizersViewExport", 633, 5, this.btnOptimizersViewExport_Click);
            this.BackColor = Color.White;
            this.Controls.Add(this.dgvOptimizersViewTelemetry);
            this.Controls.Add(this.btnOptimizersViewGetPairedOptimizers);
            this.Controls.Add(this.btnOptimizersViewForceTelemetry);
            this.Controls.Add(this.chkOptimizersViewFastTelemetry);
            this.Controls.Add(this.btnOptimizersViewImport);
            this.Controls.Add(this.btnOptimizersViewExport);
            this.Name = "OptimizersView";
            this.Size = new Size(755, 344);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptimizersViewTelemetry)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a button of the row under the table.
        /// </summary>
        private void InitializeButton(Button button, string name, int x, int tabIndex, EventHandler click)
        {
            button.Location = new Point(x, 310);
            button.Name = name;
            button.Size = new Size(118, 30);
            button.TabIndex = tabIndex;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
        }

        #region ISEControl Members

        /// <summary>
        /// Listens to the selected product's telemetry when it can carry optimizers.
        /// </summary>
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
            _connectedDevice = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            if (_connectedDevice != null)
            {
                _connectedDevice.OnTelemetryReceived += device_OnTelemetryReceived;
            }
        }

        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
            if (_connectedDevice != null)
            {
                _connectedDevice.OnTelemetryReceived -= device_OnTelemetryReceived;
                _connectedDevice = null;
            }
        }

        public override void ClearUI()
        {
            base.ClearUI();
            this.dgvOptimizersViewTelemetry.Rows.Clear();
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();
            foreach (DataGridViewColumn column in this.dgvOptimizersViewTelemetry.Columns)
            {
                column.HeaderText = Dictionary[column.Name];
            }
            this.btnOptimizersViewGetPairedOptimizers.Text = Dictionary[this.btnOptimizersViewGetPairedOptimizers.Name];
            this.btnOptimizersViewForceTelemetry.Text = Dictionary[this.btnOptimizersViewForceTelemetry.Name];
            this.chkOptimizersViewFastTelemetry.Text = Dictionary[this.chkOptimizersViewFastTelemetry.Name];
            this.btnOptimizersViewImport.Text = Dictionary[this.btnOptimizersViewImport.Name];
            this.btnOptimizersViewExport.Text = Dictionary[this.btnOptimizersViewExport.Name];
        }

        /// <summary>
        /// The first allowed call reads the paired optimizers from the product; every call shows
        /// the telemetry the product holds.
        /// </summary>
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);
            SEPLCAbleDevice device = selectedProduct as SEPLCAbleDevice;
            if (!IsOkByVersion || device == null)
            {
                return;
            }

            if (!WasScreenUpdatedOnce)
            {
                string taskName = Dictionary[DICTIONARY_KEY_UPDATE_DATA_FROM_PRODUCT];
                OnStartProgressBar?.Invoke(false, false);
                try
                {
                    device.UpdateKnownOptimizers();
                    OnUpdateProgressBar?.Invoke(taskName, 100);
                }
                finally
                {
                    OnEndProgressBar?.Invoke(false);
                }
                WasScreenUpdatedOnce = true;
            }

            UpdateTelemetryTable();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Writes the selected product's telemetry to fileName in the chosen format.
        /// </summary>
        public void ExportOptimizerData(ExportOptimizerDataForm.ExportChoices exportChoice, string fileName)
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            if (device == null)
            {
                return;
            }

            switch (exportChoice)
            {
                case ExportOptimizerDataForm.ExportChoices.Excel:
                    OptimizerDataExcel excel = new OptimizerDataExcel();
                    excel.ExportDataToWorksheet(device.DataOptimizer);
                    excel.SaveWorksheet(fileName);
                    break;
                case ExportOptimizerDataForm.ExportChoices.DataFile:
                    OptimizerDataXml.SaveOptimizerData(fileName, new OptimizerDataXml() { OptimizerDataList = device.DataOptimizer.GetTelemetryData() });
                    break;
                case ExportOptimizerDataForm.ExportChoices.TextFile:
                    OptimizerDataXml.SaveOptimizerDataAsText(fileName, new OptimizerDataXml() { OptimizerDataList = device.DataOptimizer.GetTelemetryData() });
                    break;
            }
        }

        /// <summary>
        /// Reads a mapper file and returns the optimizers it places on the selected product; null
        /// when the file names none.
        /// </summary>
        public string[] GetOptimizersFromMapperFile(string fileName)
        {
            FieldMap fieldMap = new FieldMap();
            fieldMap.LoadFieldMap(fileName);
            return Dm.GetListOfOptimizersFromFieldMapFile(fieldMap, Dm.GetSelectedProduct().GetListenerDescription());
        }

        /// <summary>
        /// Adds the listed optimizers, without telemetry yet, to the selected product's table.
        /// </summary>
        public void AddOptimizers(string[] optimizerIDs)
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            List<OptimizerTelemetryData> optimizers = Dm.GenerateOptimizerTelemeryDataBasedOnIDList(optimizerIDs);
            if (device == null || optimizers == null)
            {
                return;
            }
            foreach (OptimizerTelemetryData optimizer in optimizers)
            {
                device.DataOptimizer.AddTelemetry(optimizer);
            }
            UpdateTelemetryTable();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Rebuilds the table from the product's telemetry, keeping the selected row.
        /// </summary>
        private void UpdateTelemetryTable()
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            int selectedRow = this.dgvOptimizersViewTelemetry.CurrentRow != null ? this.dgvOptimizersViewTelemetry.CurrentRow.Index : -1;
            this.dgvOptimizersViewTelemetry.Rows.Clear();
            if (device == null)
            {
                return;
            }

            List<OptimizerTelemetryData> telemetryData = device.DataOptimizer.GetTelemetryData();
            for (int i = 0; i < telemetryData.Count; i++)
            {
                OptimizerTelemetryData telem = telemetryData[i];
                // A time still at year 1 means no telemetry has arrived for this optimizer.
                string time = Dictionary[DICTIONARY_KEY_NO_DATA_YET];
                if (telem.TelemTime.Year != 1)
                {
                    time = String.Format("{0}/{1}/{2} {3:00}:{4:00}:{5:00}", telem.TelemTime.Day, telem.TelemTime.Month,
                                                                             telem.TelemTime.Year, telem.TelemTime.Hour,
                                                                             telem.TelemTime.Minute, telem.TelemTime.Second);
                }
                int row = this.dgvOptimizersViewTelemetry.Rows.Add(i + 1, telem.GetOptimizerHexID(true), telem.Power, telem.VIn, telem.VOut, telem.IIn, time);
                this.dgvOptimizersViewTelemetry.Rows[row].Tag = telem.OptimizerId;
            }
            if (selectedRow >= 0 && selectedRow < this.dgvOptimizersViewTelemetry.Rows.Count)
            {
                this.dgvOptimizersViewTelemetry.CurrentCell = this.dgvOptimizersViewTelemetry.Rows[selectedRow].Cells[0];
            }
        }

        /// <summary>
        /// Runs a device command and reports its communication errors through this view's events.
        /// </summary>
        private void RunDeviceCommand(Action command)
        {
            try
            {
                command();
            }
            catch (TimeoutException) { OnNotifyTimeout?.Invoke(); }
            catch (SEExceptionCommandAckNotReceived) { OnNotifyAckNotReceived?.Invoke(); }
            catch (SEExceptionCommandNackReceived) { OnNotifyNack?.Invoke(); }
        }

        /// <summary>
        /// The IDs of the optimizers the product reports, as ID-checksum text.
        /// </summary>
        private List<string> GetDetectedOptimizerIDs(SEPLCAbleDevice device)
        {
            List<string> detectedIDs = new List<string>(0);
            foreach (OptimizerTelemetryData telem in device.DataOptimizer.GetTelemetryData())
            {
                detectedIDs.Add(telem.GetOptimizerHexID(true));
            }
            return detectedIDs;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Raised on the communication thread, so the table is refreshed on the UI thread.
        /// </summary>
        private void device_OnTelemetryReceived(uint optId)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(UpdateTelemetryTable));
            }
        }

        private void btnOptimizersViewGetPairedOptimizers_Click(object sender, EventArgs e)
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            if (device == null)
            {
                return;
            }
            RunDeviceCommand(device.UpdateKnownOptimizers);
            UpdateTelemetryTable();
        }

        private void btnOptimizersViewForceTelemetry_Click(object sender, EventArgs e)
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            DataGridViewRow row = this.dgvOptimizersViewTelemetry.CurrentRow;
            if (device == null || row == null)
            {
                return;
            }
            RunDeviceCommand(() => device.DataOptimizer.ForceTelemetry((uint)row.Tag));
        }

        /// <summary>
        /// Fast telemetry locks the menus and tabs until it is turned off again.
        /// </summary>
        private void chkOptimizersViewFastTelemetry_CheckedChanged(object sender, EventArgs e)
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            if (device == null)
            {
                return;
            }
            bool isFast = this.chkOptimizersViewFastTelemetry.Checked;
            RunDeviceCommand(() => device.DataOptimizer.SetTelemSpeed(isFast));
            OnUpdateTelemProgress?.Invoke(true, isFast);
        }

        /// <summary>
        /// A mapper file's optimizers, or a hand-entered list, are checked against the detected
        /// optimizers; a mapper file's are then added to the table.
        /// </summary>
        private void btnOptimizersViewImport_Click(object sender, EventArgs e)
        {
            SEPLCAbleDevice device = Dm.GetSelectedProduct() as SEPLCAbleDevice;
            if (device == null)
            {
                return;
            }

            ImportOptimizerDataForm importForm = new ImportOptimizerDataForm();
            if (importForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string[] optimizerIDs = null;
            if (importForm.ImportChoice == ImportOptimizerDataForm.ImportChoices.SEMapperFile)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = FILE_FILTER_MAPPER;
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                optimizerIDs = GetOptimizersFromMapperFile(openFileDialog.FileName);
            }

            ImportOptimizerListViewForm listViewForm = new ImportOptimizerListViewForm();
            listViewForm.LoadInverterData(device.GetListenerDescription());
            listViewForm.LoadEnteredOptimizerData(optimizerIDs);
            listViewForm.LoadDetectedOptimizerData(GetDetectedOptimizerIDs(device));
            listViewForm.ShowDialog(this);

            // An ID that is not hex was shown as such in the list above; the list is then not added.
            try
            {
                AddOptimizers(optimizerIDs);
            }
            catch (FormatException) { }
            catch (OverflowException) { }
        }

        private void btnOptimizersViewExport_Click(object sender, EventArgs e)
        {
            ExportOptimizerDataForm exportForm = new ExportOptimizerDataForm();
            if (exportForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            switch (exportForm.ExportChoice)
            {
                case ExportOptimizerDataForm.ExportChoices.Excel: saveFileDialog.Filter = FILE_FILTER_EXCEL; break;
                case ExportOptimizerDataForm.ExportChoices.DataFile: saveFileDialog.Filter = FILE_FILTER_DATA; break;
                case ExportOptimizerDataForm.ExportChoices.TextFile: saveFileDialog.Filter = FILE_FILTER_TEXT; break;
            }
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                ExportOptimizerData(exportForm.ExportChoice, saveFileDialog.FileName);
            }
        }

        #endregion
    }
}
