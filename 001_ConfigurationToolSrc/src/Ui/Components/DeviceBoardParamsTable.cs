/*
 * Lets a service user read a chosen index range of a board's parameters into a three-column grid,
 * read or write one parameter by index, reset all parameters, and stop or reset the device, all
 * through the device held in _controlingBoardDevice. A range read first clears the board's
 * parameter table, then asks the product to refill it while passing this control as the progress
 * notifier, and then rebuilds the grid row by row through UpdateParamRow. While the device reads,
 * it calls the ParamUpdate methods, which turn its notifications into the progress-bar events this
 * control exposes. The device must be assigned through ControlingBoardDevice before the buttons
 * are used; most actions check for null and report it in a message box.
 */
using ConfigurationTool.Src.Model.Devices.Base;
using BellaZa.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.Components
{
    /// <summary>
    /// Displays device params.
    /// Column0 - index of the param in the param list.
    /// Column1 - a param name based on translation resources, or -1 for error, or 0 if not found
    /// Column2 - the base value of the param.
    /// 
    /// Note - this table should not be used for display, because of the manner in which the data is currently stored.
    /// </summary>
    public class DeviceBoardParamsTable : SEUserControl, SelvaVio.Devices.ISEParamUpdateNotifiable
    {
        #region Members
        /// <summary>
        /// Progress text pattern filled in ParamUpdateDataRetrieved as reading text, device type
        /// text, current index and total; for index 37 of 150 the tail reads "37 / 150".
        /// </summary>
        private const string FORMAT_READING_PARAMS = "{0} {1} {2} / {3}";
        /// <summary>
        /// Key looked up in this control's Dictionary to get the reading-parameters text used as
        /// the first part of the progress message.
        /// </summary>
        private const string DICTIONARY_KEY_READING_PARAMS = "readingParamsFromData";

        /// <summary>
        /// These events have no subscribers until the host attaches them, so every raise below is
        /// guarded by a null check; they are raised by the ParamUpdate callbacks and relayed by the
        /// seuc_ handlers.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;

        /// <summary>
        /// Target of every device command on this panel; it stays null until a host assigns it
        /// through the property below.
        /// </summary>
        private SelvaVio.Devices.ObneViaDevice _controlingBoardDevice = null;
        public SelvaVio.Devices.ObneViaDevice ControlingBoardDevice
        {
            set { _controlingBoardDevice = value; }
            get { return _controlingBoardDevice; }
        }

        /// <summary>
        /// Cell positions in dgvDeviceDataBoardParams, matching the order of the three columns
        /// added in InitializeComponent; Count follows Value and so equals 3.
        /// </summary>
        private enum BoardParamTableColumns
        {
            Index = 0,
            Name = 1,
            Value = 2,
            Count
        };
        #endregion

        #region Construct
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceBoardParamsTable()
        {
            // Creates the child controls and wires each button's Click to its handler; until this
            // runs the grid and input boxes used by the Handle methods do not exist.
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// Returns the data for minimum version supported to use/display this component.
        /// </summary>
        protected override SWVersion GetMinimumVersionToUse()
        {
            return base.GetMinimumVersionToUse();
        }

        /// <summary>
        /// Update the display based on the version result.
        /// </summary>
        /// <param name="isOkByVersion">Indiciates whether the version given for this component is ok.</param>
        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);
        }
        #endregion

        #region Set Events
        /// <summary>
        /// Set the data connections for this object and any sub-object
        /// </summary>
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
        }
        #endregion

        #region ISEComponentStandards
        /// <summary>
        /// Clear flags, lists etc. that were prepared before the activation of the object.
        /// </summary>
        public override void ClearUI()
        {
            base.ClearUI();

            // Only the grid rows are cleared here; the board's own parameter table is left as it
            // is, unlike HandleClearParams, which clears both.
            dgvDeviceDataBoardParams.Rows.Clear();
        }

        /// <summary>
        /// Updates the texts in the docking button captions.
        /// Used when the system language gets changed
        /// </summary>
        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();
        }

        /// <summary>
        /// Updates the UI elements of the screen with data and values from the Device model and various resources files.
        /// This version is meant for updating a component according to the device's version.
        /// </summary>
        /// <param name="version">The version to update the component by.</param>
        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        /// <summary>
        /// Updates the UI elements of the screen with data and values from the Device model
        /// </summary>
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // When the device version is below the minimum, the total label keeps whatever text it
            // already had.
            if (!IsOkByVersion)
            {
                return;
            }

            // Starts at 0 so the label shows "(Total = 0)" when the count query throws, including
            // when no device has been assigned yet, since calling a method on a null field raises
            // an exception that the catch below absorbs.
            int count = 0;
            try
            {
                count = _controlingBoardDevice.Command_Params_Get_Count();
            }
            catch (Exception)
            {
                // do nothing.
            }
            lblDeviceDataBoardParamsTotalCount.Text = String.Format("(Total = {0})", count);
        }

        /// <summary>
        /// Updates the UI elements of the screen with data and values from the Device model
        /// </summary>
        ///<param name="selectedProduct">The currently selected product</param> 
        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);
        }

        /// <summary>
        /// Elements that need to be initialized before the start of use with the device.
        /// </summary>
        ///<param name="selectedProduct">The currently selected product</param> 
        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);
        }

        /// <summary>
        /// Elements that need to be shut down before the end of use with the device.
        /// </summary>
        ///<param name="selectedProduct">The currently selected product</param> 
        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);
        }
        #endregion

        #region Clear Data
        /// <summary>
        /// Clear data connections in the whole tree
        /// </summary>
        public override void ClearDataConnections()
        {
            base.ClearDataConnections();
        }
        #endregion

        #region Private
        /// <summary>
        /// Adds or refreshes one grid row for a parameter read from the device. Rows are keyed by
        /// the Index column: an existing row with the same index only gets its Value cell replaced,
        /// otherwise a new row with index, name key and value is appended.
        /// </summary>
        private void UpdateParamRow(SelvaVio.Data.ParamData paramData)
        {
            SEProduct selectedProduct = this.Dm.GetSelectedProduct();
            // A missing product, parameter or parameter info leaves the grid untouched.
            if (selectedProduct == null || paramData == null || paramData.Info == null)
            {
                return;
            }

            int currentAccessLevel = (int)selectedProduct.AccessLevelData.AccessLevel;
            // Hides parameters above the user's access level; for example a parameter with
            // MinLevelView 3 is skipped when the current level is 2, and shown at level 3 or
            // higher.
            if (paramData.Info.MinLevelView > currentAccessLevel)
            {
                return;
            }

            int index = paramData.Index;
            // The Name column receives the raw NameKey, not a translated text.
            String paramNameKey = paramData.Info.NameKey;
            string paramValue = paramData.Value;

            // Search the grid row index for the data, in order to update the row with the current value
            int rowIndex = -1;

            // Linear scan over all rows, so cost grows with the number of rows already in the
            // grid.
            int count = dgvDeviceDataBoardParams.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                try
                {
                    DataGridViewRow currentRow = dgvDeviceDataBoardParams.Rows[i];
                    // Reads the Index cell back as text and parses it; a row whose cell is empty
                    // or not a number throws and is skipped by the empty catch, so it can never
                    // match.
                    int currentParamId = int.Parse(currentRow.Cells[(int)BoardParamTableColumns.Index].Value.ToString());
                    if (currentParamId == paramData.Index)
                    {
                        rowIndex = i;
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }

            // rowIndex stays -1 when no row matched, which sends the parameter to the append
            // branch.
            if (rowIndex > -1 && rowIndex < dgvDeviceDataBoardParams.Rows.Count)
            {
                DataGridViewRow r = dgvDeviceDataBoardParams.Rows[rowIndex];
                r.Cells[(int)BoardParamTableColumns.Value].Value = paramValue;
            }
            else
            {
                dgvDeviceDataBoardParams.Rows.Add(index, paramNameKey, paramValue);
            }

            // Forces the grid to lay out again after the row change.
            dgvDeviceDataBoardParams.PerformLayout();
        }

        /// <summary>
        /// Reads the inclusive index range From..To from the board into the grid, after validating
        /// the range against the device's parameter count and the selected product.
        /// </summary>
        private void HandleGetParams()
        {
            if (_controlingBoardDevice == null)
            {
                MessageBox.Show("No comm device to control!");
                return;
            }
            // NumericUpDown values are decimals capped at 10000 by the designer, so the int casts
            // cannot overflow.
            int sIndex = (int)nudDeviceDataBoardParamsRangeMin.Value;
            int eIndex = (int)nudDeviceDataBoardParamsRangeMax.Value;

            // An equal From and To is allowed and reads a single parameter; From 5 with To 3 is
            // rejected here.
            if (eIndex < sIndex)
            {
                MessageBox.Show("'To' index is smaller than 'From' index!");
                return;
            }
            int count = _controlingBoardDevice.Command_Params_Get_Count();
            // Valid indices run from 0 to count minus 1; with count 120, To 119 passes and To 120
            // is rejected.
            if (eIndex >= count)
            {
                MessageBox.Show("'To' index must be less than " + count + ", the maximum number of parameters for this device");
                return;
            }
            // Passed straight to the product's update call together with the range.
            bool withName = chkDeviceDataBoardParamsGetName.Checked;

            SEProduct selectedProduct = this.Dm.GetSelectedProduct();
            if (selectedProduct == null)
            {
                MessageBox.Show("Unable to communicate with product! Check connection and try again.");
                return;
            }

            Dictionary<ushort, SelvaVio.Data.ParamData> paramDataDict = null;
            // The device type decides which board table is refilled: the listed types go through
            // the product cast to SEPLCAbleDevice and its DSP board, every other type through the
            // product's comm board.
            switch (this._controlingBoardDevice.DeviceType)
            {
                case SelvaVio.Devices.DeviceType.VENUS:
                case SelvaVio.Devices.DeviceType.JUPITER:
                case SelvaVio.Devices.DeviceType.VEGA:
                case SelvaVio.Devices.DeviceType.VOYAGER:
                case SelvaVio.Devices.DeviceType.P:
                case SelvaVio.Devices.DeviceType.O:
                case SelvaVio.Devices.DeviceType.I:
                case SelvaVio.Devices.DeviceType.NEWI:
                case SelvaVio.Devices.DeviceType.G3_BESS:
                case SelvaVio.Devices.DeviceType.S_String:

                    SEPLCAbleDevice plcDevice = (SEPLCAbleDevice)selectedProduct;
                    plcDevice.GetDSPWithPower().ClearBoardParametersTable(); // Remove the board parameters from the previous recovered batch
                    // Passing this control as the notifier makes the device call
                    // ParamUpdateStarted, ParamUpdateDataRetrieved and ParamUpdateEnded or
                    // ParamUpdateError, which drive the progress bar during the read.
                    plcDevice.UpdateDSPBoardParameters(this, sIndex, eIndex, withName);
                    // Read back only after the update call, so the dictionary holds the batch just
                    // retrieved.
                    paramDataDict = plcDevice.GetDSPBoardParameters();

                    break;
                default:
                    selectedProduct.CommBoard.ClearBoardParametersTable(); // Remove the board parameters from the previous recovered batch
                    // Same sequence as the branch above, clear, refill with this control as
                    // notifier, then read back, applied to the comm board.
                    selectedProduct.UpdateCommBoardParameters(this, sIndex, eIndex, withName);
                    paramDataDict = selectedProduct.GetCommBoardParameters();
                    break;
            }

            // Done after the read, so the previous rows stay on screen while the device is being
            // queried.
            dgvDeviceDataBoardParams.Rows.Clear(); // Reset both columns - index and value
            // A null or empty result leaves the grid empty.
            if (paramDataDict != null && paramDataDict.Count > 0)
            {
                // Keys are copied to a list so they can be walked by position; rows are added in
                // the order the dictionary enumerates its keys.
                List<UInt16> indices = paramDataDict.Keys.ToList();
                int max = indices.Count;
                for (int i = 0; i < max; i++)
                {
                    ushort key = indices[i];
                    SelvaVio.Data.ParamData paramData = paramDataDict[key];
                    // Each entry still passes the access-level filter in UpdateParamRow, so the
                    // grid can hold fewer rows than the requested range.
                    UpdateParamRow(paramData);
                }
            }
        }

        /// <summary>
        /// Empties the grid and the device's board parameter table together, so the next range read
        /// starts from nothing on both sides.
        /// </summary>
        private void HandleClearParams()
        {
            dgvDeviceDataBoardParams.Rows.Clear();
            if (_controlingBoardDevice == null)
            {
                MessageBox.Show("No comm device to control!");
                return;
            }
            _controlingBoardDevice.ClearBoardParametersTable();
        }

        /// <summary>
        /// Writes the text from the value box into the parameter whose index is in the index box.
        /// The current parameter is fetched first to learn its type, the text is parsed into the
        /// matching typed value, and the device is stopped before the write when it reports that a
        /// stop is required.
        /// </summary>
        private void HandleSetParam()
        {
            if (_controlingBoardDevice == null)
            {
                MessageBox.Show("No comm device to control!", "Param set error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            int paramIndex = (int)nudDeviceDataBoardParamsParamDataSetIndex.Value;
            int paramCount = _controlingBoardDevice.Command_Params_Get_Count();
            // The upper bound is checked before the lower bound; both must pass before the index
            // is narrowed to ushort below.
            if (paramIndex >= paramCount)
            {
                MessageBox.Show("Index out of range! must be a value less than " + paramCount, "Param set error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (paramIndex < 0)
            {
                MessageBox.Show("Index out of range! must be a value greater or equal to 0", "Param set error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Safe narrowing at this point because the index lies between 0 and paramCount minus
            // 1.
            ushort sendParamIndex = (ushort)paramIndex;
            string paramSetValue = txtDeviceDataBoardParamsParamDataWithValue.Text;

            SelvaVio.Records.Parameter.SEParam sendParam = null;

            try
            {
                // Fetching the parameter from the device supplies both its type and an object to
                // carry the new value back in the set call.
                sendParam = _controlingBoardDevice.Command_Params_Get(sendParamIndex);

                // Parse the given data by parameter type - and set the param value
                switch ((SelvaVio.Records.Parameter.ParamType)sendParam.ParameterType)
                {
                    case SelvaVio.Records.Parameter.ParamType.FLOAT:
                        // float.Parse follows the current culture, so the decimal separator
                        // depends on the machine's regional settings.
                        sendParam.ValueFloat = float.Parse(paramSetValue);
                        break;

                    case SelvaVio.Records.Parameter.ParamType.INT:
                        // Text outside the Int32 range or not a whole number throws, and the catch
                        // below shows the format message.
                        sendParam.ValueInt32 = int.Parse(paramSetValue);
                        break;

                    case SelvaVio.Records.Parameter.ParamType.UINT32:
                        // A negative number throws here, since the target is unsigned.
                        sendParam.ValueUInt32 = uint.Parse(paramSetValue);
                        break;

                    case SelvaVio.Records.Parameter.ParamType.STRING:
                        sendParam.ValueString = paramSetValue;
                        break;
                }
            }
            catch (Exception)
            {
                // One message covers both a failed fetch and a failed parse, since both land in
                // this catch.
                MessageBox.Show("Unable to retrieve parameter data - please check that the value format is ok and that the parameter index is valid!", "Param set error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Asked once and reused, so the warning shown and the stop performed below always
            // agree.
            bool haveToStopTheDeviceBeforeSettingParam = this._controlingBoardDevice.ShouldSetParamRequireStop();
            if (haveToStopTheDeviceBeforeSettingParam)
            {
                DialogResult sdr = MessageBox.Show("Please note - setting the paremeter will stop the device. This will require you to perform a reset manually (by pressing 'Reset Device' button below). Are you sure you wish to proceed?", "Param set warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // The box offers only Yes and No, so anything but No goes on to stop and write.
                if (sdr == DialogResult.No)
                {
                    return;
                }
            }
           
            try
            {
                // Stop the device before setting the param
                if (haveToStopTheDeviceBeforeSettingParam)
                {
                    // The stop runs before the write; if it throws, the write is never attempted
                    // and the error message is shown instead.
                    _controlingBoardDevice.Command_Device_Stop();
                }
                _controlingBoardDevice.Command_Params_Set(sendParam, true, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Param set error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Reached only when no exception was thrown by the stop or the write.
            MessageBox.Show("Parameter was set successfully!", "Param set info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads one parameter by the same index box used by Set Param and places its text form in
        /// the value box, so a following Set Param sends that value back unless the user edits it.
        /// </summary>
        private void HandleGetParam()
        {
            if (_controlingBoardDevice == null)
            {
                MessageBox.Show("No comm device to control!", "Param get error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            int paramIndex = (int)nudDeviceDataBoardParamsParamDataSetIndex.Value;
            int paramCount = _controlingBoardDevice.Command_Params_Get_Count();
            // Same bounds rules as HandleSetParam: index must be at least 0 and less than the
            // device's parameter count.
            if (paramIndex >= paramCount)
            {
                MessageBox.Show("Index out of range! must be a value less than " + paramCount, "Param get error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (paramIndex < 0)
            {
                MessageBox.Show("Index out of range! must be a value greater or equal to 0", "Param get error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            ushort sendParamIndex = (ushort)paramIndex;
            
            try
            {
                SelvaVio.Records.Parameter.SEParam paramData = _controlingBoardDevice.Command_Params_Get(sendParamIndex);      
                // The text form comes from the parameter itself, so its formatting is whatever
                // GetParamAsString produces for that type.
                string paramValue = paramData.GetParamAsString();
                txtDeviceDataBoardParamsParamDataWithValue.Text = paramValue;
            }
            catch (Exception ex)
            {
                // Any failure leaves the value box with its previous text.
                MessageBox.Show(ex.Message, "Param get error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void HandleResetParams()
        {
            // Button2, No, is the default, so pressing Enter dismisses the dialog without
            // resetting.
            DialogResult sdr = MessageBox.Show("Are you sure you want to reset all the parameters on this device, to their default values?\n\n*** This process is irreverisble! ***", "Reset Params warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (sdr == DialogResult.Yes)
            {
                try
                {
                    _controlingBoardDevice.Command_Params_Reset();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Params reset error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Shown only when the reset call returned without throwing.
                MessageBox.Show("Params have been reset!");
            }
        }

        private void HandleStopDevice()
        {
            // No is the default button here as well, so the device is stopped only on an explicit
            // Yes.
            DialogResult sdr = MessageBox.Show("Are you sure you wish to stop the device? This might stop production if used on a DSP", "Stop device warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (sdr == DialogResult.Yes)
            {
                try
                {
                    _controlingBoardDevice.Command_Device_Stop();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Device stop error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The device remains stopped afterwards; HandleResetDevice is the action available
                // on this panel to bring it back.
                MessageBox.Show("Device stopped!");
            }
        }

        /// <summary>
        /// Resets the device immediately, with no confirmation dialog, passing 250 to the reset
        /// command; errors are shown and the success message is skipped.
        /// </summary>
        private void HandleResetDevice()
        {
            try
            {
                _controlingBoardDevice.Command_Device_Reset(250);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Device reset error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            MessageBox.Show("Device has been reset!");
        }
        #endregion

        #region UDP SelvaVio.Devices.ISEParamUpdateNotifiable Members
        /// <summary>
        /// Called by the device before commencing param update. This notification serves for the component to update UI if needed.
        /// <see cref="SelvaVio.Devices.ISEParamUpdateNotifiable"/>
        /// </summary>
        public void ParamUpdateStarted(ushort[] paramsToUpdate, SelvaVio.Devices.DeviceType type)
        {
            if (OnStartProgressBar != null)
            {
                // Both flags are true, the same pair that seuc_OnStartProgressBar forwards as
                // withLockMain and withLockTabs.
                OnStartProgressBar(true, true);
            }
        }

        /// <summary>
        /// Called by the device for each parameter data retrieved.
        /// This notification serves for the component to update UI if needed.
        /// <see cref="SelvaVio.Devices.ISEParamUpdateNotifiable"/>
        /// </summary>
        public void ParamUpdateDataRetrieved(ushort paramIndex, int index, int max, SelvaVio.Devices.DeviceType type)
        {
            // The device type's name is used as a key into this control's Dictionary to get its
            // display text.
            string deviceTypeAsString = this.Dictionary[type.ToString()];
            string formatString = FORMAT_READING_PARAMS;
            string readParamsStr = this.Dictionary[DICTIONARY_KEY_READING_PARAMS];
            // Integer percentage, truncated by the cast; for index 37 and max 150 it is 37 / 150 ×
            // 100 = 24.67, shown as 24.
            int progressValue = (int)(((double)index / (double)max) * 100);

            // Update the progress bar
            if (OnUpdateProgressBar != null)
            {
                OnUpdateProgressBar(string.Format(formatString, readParamsStr, deviceTypeAsString, index, max), progressValue);
            }

            // Processes pending window messages so the progress update can be painted while the
            // read is still running; it also lets other queued UI events, such as button clicks,
            // run in the middle of the read.
            Application.DoEvents();
        }

        /// <summary>
        /// Called by the device once the parameters update is finished.
        /// This notification serves for the component to update UI if needed.
        /// <see cref="SelvaVio.Devices.ISEParamUpdateNotifiable"/>
        /// </summary>
        public void ParamUpdateEnded(SelvaVio.Devices.DeviceType type)
        {
            if (OnEndProgressBar != null)
            {
                // Passes true, the flag seuc_OnEndProgressBar forwards as withUnLock.
                OnEndProgressBar(true);
            }
        }

        /// <summary>
        /// Called by the device on error during parameter update
        /// This notification serves for the component to update UI if needed.
        /// In addition, the error key can be retrieved from, thus providing additional information for the user.
        /// The key string can be used in the dictionaries
        /// <see cref="SelvaVio.Devices.ISEParamUpdateNotifiable"/>
        /// </summary>
        public void ParamUpdateError(string errorKey, SelvaVio.Devices.DeviceType type)
        {
            // Ends the progress bar exactly as a normal end does, so the UI is released after a
            // failed read too.
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(true);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Relays a start-progress notification to this control's own subscribers with the same
        /// lock flags.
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

        /// <summary>
        /// Relays an end-progress notification, keeping the caller's unlock flag.
        /// </summary>
        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(withUnLock);
            }
        }

        /// <summary>
        /// Relays timeout, missing-ack and nack notifications unchanged to this control's
        /// subscribers.
        /// </summary>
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

        #region Events from UI
        /// <summary>
        /// Each button handler below only delegates to its Handle method, which holds all
        /// validation and messages.
        /// </summary>
        private void btnDeviceDataBoardParamsGetParams_Click(object sender, EventArgs e)
        {
            HandleGetParams();
        }

        private void btnDeviceDataBoardParamsClearParams_Click(object sender, EventArgs e)
        {
            HandleClearParams();
        }

        private void btnDeviceDataBoardParamsSetParams_Click(object sender, EventArgs e)
        {
            HandleSetParam();
        }

        private void btnDeviceDataBoardParamsResetParams_Click(object sender, EventArgs e)
        {
            HandleResetParams();
        }

        private void btnDeviceDataBoardParamsResetDevice_Click(object sender, EventArgs e)
        {
            HandleResetDevice();
        }

        private void btnDeviceDataBoardParamsStopDevice_Click(object sender, EventArgs e)
        {
            HandleStopDevice();
        }

        private void btnDeviceDataBoardParamsGetParam_Click(object sender, EventArgs e)
        {
            HandleGetParam();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Container disposed in Dispose; the child controls declared below are disposed by the
        /// base class as members of Controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grbDeviceDataBoardParamsData;
        private System.Windows.Forms.Button btnDeviceDataBoardParamsSetParams;
        private System.Windows.Forms.Button btnDeviceDataBoardParamsClearParams;
        private System.Windows.Forms.GroupBox grbDeviceDataBoardParamsControl;
        private System.Windows.Forms.Button btnDeviceDataBoardParamsGetParams;
        private System.Windows.Forms.CheckBox chkDeviceDataBoardParamsGetName;
        /// <summary>
        /// The two range boxes form an inclusive From..To pair checked in HandleGetParams.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudDeviceDataBoardParamsRangeMin;
        private System.Windows.Forms.NumericUpDown nudDeviceDataBoardParamsRangeMax;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsRangeTo;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsRangeFrom;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsRangeDash;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsRange;
        private System.Windows.Forms.DataGridView dgvDeviceDataBoardParams;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsTotalCount;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsParamDataWithValue;
        /// <summary>
        /// Shared by Get Param and Set Param as the parameter index.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudDeviceDataBoardParamsParamDataSetIndex;
        private System.Windows.Forms.Label lblDeviceDataBoardParamsParamDataSetIndex;
        /// <summary>
        /// Receives the result of Get Param and supplies the text parsed by Set Param.
        /// </summary>
        private System.Windows.Forms.TextBox txtDeviceDataBoardParamsParamDataWithValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevBoardParamIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevBoardParamName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevBoardParamValue;
        private System.Windows.Forms.Button btnDeviceDataBoardParamsStopDevice;
        private System.Windows.Forms.Button btnDeviceDataBoardParamsResetDevice;
        private System.Windows.Forms.Button btnDeviceDataBoardParamsGetParam;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, not when called from a
            // finalizer, and always passes on to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and their layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle valueColumnStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.grbDeviceDataBoardParamsData = new System.Windows.Forms.GroupBox();
            this.lblDeviceDataBoardParamsParamDataWithValue = new System.Windows.Forms.Label();
            this.nudDeviceDataBoardParamsParamDataSetIndex = new System.Windows.Forms.NumericUpDown();
            this.lblDeviceDataBoardParamsParamDataSetIndex = new System.Windows.Forms.Label();
            this.txtDeviceDataBoardParamsParamDataWithValue = new System.Windows.Forms.TextBox();
            this.btnDeviceDataBoardParamsSetParams = new System.Windows.Forms.Button();
            this.btnDeviceDataBoardParamsClearParams = new System.Windows.Forms.Button();
            this.grbDeviceDataBoardParamsControl = new System.Windows.Forms.GroupBox();
            this.lblDeviceDataBoardParamsTotalCount = new System.Windows.Forms.Label();
            this.btnDeviceDataBoardParamsGetParams = new System.Windows.Forms.Button();
            this.chkDeviceDataBoardParamsGetName = new System.Windows.Forms.CheckBox();
            this.nudDeviceDataBoardParamsRangeMin = new System.Windows.Forms.NumericUpDown();
            this.nudDeviceDataBoardParamsRangeMax = new System.Windows.Forms.NumericUpDown();
            this.lblDeviceDataBoardParamsRangeTo = new System.Windows.Forms.Label();
            this.lblDeviceDataBoardParamsRangeFrom = new System.Windows.Forms.Label();
            this.lblDeviceDataBoardParamsRangeDash = new System.Windows.Forms.Label();
            this.lblDeviceDataBoardParamsRange = new System.Windows.Forms.Label();
            this.dgvDeviceDataBoardParams = new System.Windows.Forms.DataGridView();
            this.colDevBoardParamIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevBoardParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevBoardParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeviceDataBoardParamsStopDevice = new System.Windows.Forms.Button();
            this.btnDeviceDataBoardParamsResetDevice = new System.Windows.Forms.Button();
            this.btnDeviceDataBoardParamsGetParam = new System.Windows.Forms.Button();
            this.grbDeviceDataBoardParamsData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceDataBoardParamsParamDataSetIndex)).BeginInit();
            this.grbDeviceDataBoardParamsControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceDataBoardParamsRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceDataBoardParamsRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceDataBoardParams)).BeginInit();
            this.SuspendLayout();
            // 
            // grbDeviceDataBoardParamsData
            // 
            this.grbDeviceDataBoardParamsData.Controls.Add(this.btnDeviceDataBoardParamsGetParam);
            this.grbDeviceDataBoardParamsData.Controls.Add(this.lblDeviceDataBoardParamsParamDataWithValue);
            this.grbDeviceDataBoardParamsData.Controls.Add(this.nudDeviceDataBoardParamsParamDataSetIndex);
            this.grbDeviceDataBoardParamsData.Controls.Add(this.lblDeviceDataBoardParamsParamDataSetIndex);
            this.grbDeviceDataBoardParamsData.Controls.Add(this.txtDeviceDataBoardParamsParamDataWithValue);
            this.grbDeviceDataBoardParamsData.Controls.Add(this.btnDeviceDataBoardParamsSetParams);
            this.grbDeviceDataBoardParamsData.Location = new System.Drawing.Point(380, 114);
            this.grbDeviceDataBoardParamsData.Name = "grbDeviceDataBoardParamsData";
            this.grbDeviceDataBoardParamsData.Size = new System.Drawing.Size(355, 91);
            this.grbDeviceDataBoardParamsData.TabIndex = 21;
            this.grbDeviceDataBoardParamsData.TabStop = false;
            this.grbDeviceDataBoardParamsData.Text = "Parameter Data";
            // 
            // lblDeviceDataBoardParamsParamDataWithValue
            // 
            this.lblDeviceDataBoardParamsParamDataWithValue.AutoSize = true;
            this.lblDeviceDataBoardParamsParamDataWithValue.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsParamDataWithValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsParamDataWithValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsParamDataWithValue.Location = new System.Drawing.Point(131, 20);
            this.lblDeviceDataBoardParamsParamDataWithValue.Name = "lblDeviceDataBoardParamsParamDataWithValue";
            this.lblDeviceDataBoardParamsParamDataWithValue.Size = new System.Drawing.Size(44, 16);
            this.lblDeviceDataBoardParamsParamDataWithValue.TabIndex = 24;
            this.lblDeviceDataBoardParamsParamDataWithValue.Text = "value:";
            // 
            // nudDeviceDataBoardParamsParamDataSetIndex
            // 
            this.nudDeviceDataBoardParamsParamDataSetIndex.Location = new System.Drawing.Point(59, 19);
            this.nudDeviceDataBoardParamsParamDataSetIndex.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudDeviceDataBoardParamsParamDataSetIndex.Name = "nudDeviceDataBoardParamsParamDataSetIndex";
            this.nudDeviceDataBoardParamsParamDataSetIndex.Size = new System.Drawing.Size(50, 20);
            this.nudDeviceDataBoardParamsParamDataSetIndex.TabIndex = 23;
            // 
            // lblDeviceDataBoardParamsParamDataSetIndex
            // 
            this.lblDeviceDataBoardParamsParamDataSetIndex.AutoSize = true;
            this.lblDeviceDataBoardParamsParamDataSetIndex.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsParamDataSetIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsParamDataSetIndex.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsParamDataSetIndex.Location = new System.Drawing.Point(11, 20);
            this.lblDeviceDataBoardParamsParamDataSetIndex.Name = "lblDeviceDataBoardParamsParamDataSetIndex";
            this.lblDeviceDataBoardParamsParamDataSetIndex.Size = new System.Drawing.Size(43, 16);
            this.lblDeviceDataBoardParamsParamDataSetIndex.TabIndex = 22;
            this.lblDeviceDataBoardParamsParamDataSetIndex.Text = "Index:";
            // 
            // txtDeviceDataBoardParamsParamDataWithValue
            // 
            this.txtDeviceDataBoardParamsParamDataWithValue.Location = new System.Drawing.Point(178, 19);
            this.txtDeviceDataBoardParamsParamDataWithValue.Name = "txtDeviceDataBoardParamsParamDataWithValue";
            this.txtDeviceDataBoardParamsParamDataWithValue.Size = new System.Drawing.Size(170, 20);
            this.txtDeviceDataBoardParamsParamDataWithValue.TabIndex = 21;
            // 
            // btnDeviceDataBoardParamsSetParams
            // 
            this.btnDeviceDataBoardParamsSetParams.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnDeviceDataBoardParamsSetParams.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceDataBoardParamsSetParams.Location = new System.Drawing.Point(230, 51);
            this.btnDeviceDataBoardParamsSetParams.Name = "btnDeviceDataBoardParamsSetParams";
            this.btnDeviceDataBoardParamsSetParams.Size = new System.Drawing.Size(118, 30);
            this.btnDeviceDataBoardParamsSetParams.TabIndex = 20;
            this.btnDeviceDataBoardParamsSetParams.Text = "Set Param";
            this.btnDeviceDataBoardParamsSetParams.UseVisualStyleBackColor = true;
            this.btnDeviceDataBoardParamsSetParams.Click += new System.EventHandler(this.btnDeviceDataBoardParamsSetParams_Click);
            // 
            // btnDeviceDataBoardParamsClearParams
            // 
            this.btnDeviceDataBoardParamsClearParams.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnDeviceDataBoardParamsClearParams.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceDataBoardParamsClearParams.Location = new System.Drawing.Point(117, 246);
            this.btnDeviceDataBoardParamsClearParams.Name = "btnDeviceDataBoardParamsClearParams";
            this.btnDeviceDataBoardParamsClearParams.Size = new System.Drawing.Size(118, 30);
            this.btnDeviceDataBoardParamsClearParams.TabIndex = 20;
            this.btnDeviceDataBoardParamsClearParams.Text = "Clear Params";
            this.btnDeviceDataBoardParamsClearParams.UseVisualStyleBackColor = true;
            this.btnDeviceDataBoardParamsClearParams.Click += new System.EventHandler(this.btnDeviceDataBoardParamsClearParams_Click);
            // 
            // grbDeviceDataBoardParamsControl
            // 
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.lblDeviceDataBoardParamsTotalCount);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.btnDeviceDataBoardParamsGetParams);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.chkDeviceDataBoardParamsGetName);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.nudDeviceDataBoardParamsRangeMin);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.nudDeviceDataBoardParamsRangeMax);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.lblDeviceDataBoardParamsRangeTo);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.lblDeviceDataBoardParamsRangeFrom);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.lblDeviceDataBoardParamsRangeDash);
            this.grbDeviceDataBoardParamsControl.Controls.Add(this.lblDeviceDataBoardParamsRange);
            this.grbDeviceDataBoardParamsControl.Location = new System.Drawing.Point(380, 6);
            this.grbDeviceDataBoardParamsControl.Name = "grbDeviceDataBoardParamsControl";
            this.grbDeviceDataBoardParamsControl.Size = new System.Drawing.Size(354, 104);
            this.grbDeviceDataBoardParamsControl.TabIndex = 19;
            this.grbDeviceDataBoardParamsControl.TabStop = false;
            this.grbDeviceDataBoardParamsControl.Text = "Parameter Control";
            // 
            // lblDeviceDataBoardParamsTotalCount
            // 
            this.lblDeviceDataBoardParamsTotalCount.AutoSize = true;
            this.lblDeviceDataBoardParamsTotalCount.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsTotalCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsTotalCount.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsTotalCount.Location = new System.Drawing.Point(233, 29);
            this.lblDeviceDataBoardParamsTotalCount.Name = "lblDeviceDataBoardParamsTotalCount";
            this.lblDeviceDataBoardParamsTotalCount.Size = new System.Drawing.Size(67, 16);
            this.lblDeviceDataBoardParamsTotalCount.TabIndex = 22;
            this.lblDeviceDataBoardParamsTotalCount.Text = "(Total = 0)";
            // 
            // btnDeviceDataBoardParamsGetParams
            // 
            this.btnDeviceDataBoardParamsGetParams.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnDeviceDataBoardParamsGetParams.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceDataBoardParamsGetParams.Location = new System.Drawing.Point(230, 65);
            this.btnDeviceDataBoardParamsGetParams.Name = "btnDeviceDataBoardParamsGetParams";
            this.btnDeviceDataBoardParamsGetParams.Size = new System.Drawing.Size(118, 30);
            this.btnDeviceDataBoardParamsGetParams.TabIndex = 14;
            this.btnDeviceDataBoardParamsGetParams.Text = "Get Params";
            this.btnDeviceDataBoardParamsGetParams.UseVisualStyleBackColor = true;
            this.btnDeviceDataBoardParamsGetParams.Click += new System.EventHandler(this.btnDeviceDataBoardParamsGetParams_Click);
            // 
            // chkDeviceDataBoardParamsGetName
            // 
            this.chkDeviceDataBoardParamsGetName.AutoSize = true;
            this.chkDeviceDataBoardParamsGetName.Location = new System.Drawing.Point(16, 73);
            this.chkDeviceDataBoardParamsGetName.Name = "chkDeviceDataBoardParamsGetName";
            this.chkDeviceDataBoardParamsGetName.Size = new System.Drawing.Size(74, 17);
            this.chkDeviceDataBoardParamsGetName.TabIndex = 21;
            this.chkDeviceDataBoardParamsGetName.Text = "Get Name";
            this.chkDeviceDataBoardParamsGetName.UseVisualStyleBackColor = true;
            // 
            // nudDeviceDataBoardParamsRangeMin
            // 
            this.nudDeviceDataBoardParamsRangeMin.Location = new System.Drawing.Point(73, 27);
            this.nudDeviceDataBoardParamsRangeMin.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudDeviceDataBoardParamsRangeMin.Name = "nudDeviceDataBoardParamsRangeMin";
            this.nudDeviceDataBoardParamsRangeMin.Size = new System.Drawing.Size(60, 20);
            this.nudDeviceDataBoardParamsRangeMin.TabIndex = 11;
            // 
            // nudDeviceDataBoardParamsRangeMax
            // 
            this.nudDeviceDataBoardParamsRangeMax.Location = new System.Drawing.Point(156, 27);
            this.nudDeviceDataBoardParamsRangeMax.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudDeviceDataBoardParamsRangeMax.Name = "nudDeviceDataBoardParamsRangeMax";
            this.nudDeviceDataBoardParamsRangeMax.Size = new System.Drawing.Size(60, 20);
            this.nudDeviceDataBoardParamsRangeMax.TabIndex = 12;
            // 
            // lblDeviceDataBoardParamsRangeTo
            // 
            this.lblDeviceDataBoardParamsRangeTo.AutoSize = true;
            this.lblDeviceDataBoardParamsRangeTo.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsRangeTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsRangeTo.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsRangeTo.Location = new System.Drawing.Point(175, 48);
            this.lblDeviceDataBoardParamsRangeTo.Name = "lblDeviceDataBoardParamsRangeTo";
            this.lblDeviceDataBoardParamsRangeTo.Size = new System.Drawing.Size(22, 13);
            this.lblDeviceDataBoardParamsRangeTo.TabIndex = 20;
            this.lblDeviceDataBoardParamsRangeTo.Text = "TO";
            // 
            // lblDeviceDataBoardParamsRangeFrom
            // 
            this.lblDeviceDataBoardParamsRangeFrom.AutoSize = true;
            this.lblDeviceDataBoardParamsRangeFrom.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsRangeFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsRangeFrom.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsRangeFrom.Location = new System.Drawing.Point(82, 48);
            this.lblDeviceDataBoardParamsRangeFrom.Name = "lblDeviceDataBoardParamsRangeFrom";
            this.lblDeviceDataBoardParamsRangeFrom.Size = new System.Drawing.Size(38, 13);
            this.lblDeviceDataBoardParamsRangeFrom.TabIndex = 19;
            this.lblDeviceDataBoardParamsRangeFrom.Text = "FROM";
            // 
            // lblDeviceDataBoardParamsRangeDash
            // 
            this.lblDeviceDataBoardParamsRangeDash.AutoSize = true;
            this.lblDeviceDataBoardParamsRangeDash.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsRangeDash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsRangeDash.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsRangeDash.Location = new System.Drawing.Point(138, 29);
            this.lblDeviceDataBoardParamsRangeDash.Name = "lblDeviceDataBoardParamsRangeDash";
            this.lblDeviceDataBoardParamsRangeDash.Size = new System.Drawing.Size(12, 16);
            this.lblDeviceDataBoardParamsRangeDash.TabIndex = 18;
            this.lblDeviceDataBoardParamsRangeDash.Text = "-";
            // 
            // lblDeviceDataBoardParamsRange
            // 
            this.lblDeviceDataBoardParamsRange.AutoSize = true;
            this.lblDeviceDataBoardParamsRange.BackColor = System.Drawing.Color.White;
            this.lblDeviceDataBoardParamsRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataBoardParamsRange.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataBoardParamsRange.Location = new System.Drawing.Point(13, 28);
            this.lblDeviceDataBoardParamsRange.Name = "lblDeviceDataBoardParamsRange";
            this.lblDeviceDataBoardParamsRange.Size = new System.Drawing.Size(52, 16);
            this.lblDeviceDataBoardParamsRange.TabIndex = 17;
            this.lblDeviceDataBoardParamsRange.Text = "Range:";
            // 
            // dgvDeviceDataBoardParams
            // 
            this.dgvDeviceDataBoardParams.AllowUserToAddRows = false;
            this.dgvDeviceDataBoardParams.AllowUserToDeleteRows = false;
            this.dgvDeviceDataBoardParams.AllowUserToResizeColumns = false;
            this.dgvDeviceDataBoardParams.AllowUserToResizeRows = false;
            this.dgvDeviceDataBoardParams.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.dgvDeviceDataBoardParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            columnHeadersStyle.SelectionForeColor = System.Drawing.Color.Black;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceDataBoardParams.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvDeviceDataBoardParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDeviceDataBoardParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevBoardParamIndex,
            this.colDevBoardParamName,
            this.colDevBoardParamValue});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDeviceDataBoardParams.DefaultCellStyle = defaultCellStyle;
            this.dgvDeviceDataBoardParams.Location = new System.Drawing.Point(6, 6);
            this.dgvDeviceDataBoardParams.MultiSelect = false;
            this.dgvDeviceDataBoardParams.Name = "dgvDeviceDataBoardParams";
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            rowHeadersStyle.SelectionForeColor = System.Drawing.Color.Black;
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeviceDataBoardParams.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dgvDeviceDataBoardParams.RowHeadersVisible = false;
            rowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowsStyle.BackColor = System.Drawing.Color.White;
            rowsStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            rowsStyle.ForeColor = System.Drawing.Color.Black;
            rowsStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            rowsStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDeviceDataBoardParams.RowsDefaultCellStyle = rowsStyle;
            this.dgvDeviceDataBoardParams.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvDeviceDataBoardParams.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvDeviceDataBoardParams.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.dgvDeviceDataBoardParams.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvDeviceDataBoardParams.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(165)))), ((int)(((byte)(92)))));
            this.dgvDeviceDataBoardParams.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dgvDeviceDataBoardParams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDeviceDataBoardParams.ShowCellErrors = false;
            this.dgvDeviceDataBoardParams.ShowEditingIcon = false;
            this.dgvDeviceDataBoardParams.ShowRowErrors = false;
            this.dgvDeviceDataBoardParams.Size = new System.Drawing.Size(358, 237);
            this.dgvDeviceDataBoardParams.TabIndex = 18;
            // 
            // colDevBoardParamIndex
            // 
            this.colDevBoardParamIndex.HeaderText = "#";
            this.colDevBoardParamIndex.Name = "colDevBoardParamIndex";
            this.colDevBoardParamIndex.ReadOnly = true;
            this.colDevBoardParamIndex.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevBoardParamIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevBoardParamIndex.Width = 30;
            // 
            // colDevBoardParamName
            // 
            this.colDevBoardParamName.HeaderText = "Name";
            this.colDevBoardParamName.Name = "colDevBoardParamName";
            this.colDevBoardParamName.ReadOnly = true;
            this.colDevBoardParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevBoardParamName.Width = 200;
            // 
            // colDevBoardParamValue
            // 
            valueColumnStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.colDevBoardParamValue.DefaultCellStyle = valueColumnStyle;
            this.colDevBoardParamValue.HeaderText = "Value";
            this.colDevBoardParamValue.Name = "colDevBoardParamValue";
            this.colDevBoardParamValue.ReadOnly = true;
            this.colDevBoardParamValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnDeviceDataBoardParamsStopDevice
            // 
            this.btnDeviceDataBoardParamsStopDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnDeviceDataBoardParamsStopDevice.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceDataBoardParamsStopDevice.Location = new System.Drawing.Point(610, 246);
            this.btnDeviceDataBoardParamsStopDevice.Name = "btnDeviceDataBoardParamsStopDevice";
            this.btnDeviceDataBoardParamsStopDevice.Size = new System.Drawing.Size(118, 30);
            this.btnDeviceDataBoardParamsStopDevice.TabIndex = 23;
            this.btnDeviceDataBoardParamsStopDevice.Text = "Stop Device";
            this.btnDeviceDataBoardParamsStopDevice.UseVisualStyleBackColor = true;
            this.btnDeviceDataBoardParamsStopDevice.Click += new System.EventHandler(this.btnDeviceDataBoardParamsStopDevice_Click);
            // 
            // btnDeviceDataBoardParamsResetDevice
            // 
            this.btnDeviceDataBoardParamsResetDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnDeviceDataBoardParamsResetDevice.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceDataBoardParamsResetDevice.Location = new System.Drawing.Point(380, 246);
            this.btnDeviceDataBoardParamsResetDevice.Name = "btnDeviceDataBoardParamsResetDevice";
            this.btnDeviceDataBoardParamsResetDevice.Size = new System.Drawing.Size(118, 30);
            this.btnDeviceDataBoardParamsResetDevice.TabIndex = 24;
            this.btnDeviceDataBoardParamsResetDevice.Text = "Reset device";
            this.btnDeviceDataBoardParamsResetDevice.UseVisualStyleBackColor = true;
            this.btnDeviceDataBoardParamsResetDevice.Click += new System.EventHandler(this.btnDeviceDataBoardParamsResetDevice_Click);
            // 
            // btnDeviceDataBoardParamsGetParam
            // 
            this.btnDeviceDataBoardParamsGetParam.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnDeviceDataBoardParamsGetParam.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceDataBoardParamsGetParam.Location = new System.Drawing.Point(11, 50);
            this.btnDeviceDataBoardParamsGetParam.Name = "btnDeviceDataBoardParamsGetParam";
            this.btnDeviceDataBoardParamsGetParam.Size = new System.Drawing.Size(118, 30);
            this.btnDeviceDataBoardParamsGetParam.TabIndex = 25;
            this.btnDeviceDataBoardParamsGetParam.Text = "Get Param";
            this.btnDeviceDataBoardParamsGetParam.UseVisualStyleBackColor = true;
            this.btnDeviceDataBoardParamsGetParam.Click += new System.EventHandler(this.btnDeviceDataBoardParamsGetParam_Click);
            // 
            // DeviceBoardParamsTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnDeviceDataBoardParamsResetDevice);
            this.Controls.Add(this.btnDeviceDataBoardParamsStopDevice);
            this.Controls.Add(this.grbDeviceDataBoardParamsData);
            this.Controls.Add(this.btnDeviceDataBoardParamsClearParams);
            this.Controls.Add(this.grbDeviceDataBoardParamsControl);
            this.Controls.Add(this.dgvDeviceDataBoardParams);
            this.Name = "DeviceBoardParamsTable";
            this.Size = new System.Drawing.Size(741, 279);
            this.grbDeviceDataBoardParamsData.ResumeLayout(false);
            this.grbDeviceDataBoardParamsData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceDataBoardParamsParamDataSetIndex)).EndInit();
            this.grbDeviceDataBoardParamsControl.ResumeLayout(false);
            this.grbDeviceDataBoardParamsControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceDataBoardParamsRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceDataBoardParamsRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceDataBoardParams)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
