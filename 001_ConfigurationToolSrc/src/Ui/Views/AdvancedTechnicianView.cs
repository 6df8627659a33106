/*
 * Lets a technician change a selected device through its communication board: rewrite the board ID
 * from a hex text with a dash-separated checksum, write a model name for display, and set or clear
 * the energy statistics, with each outcome shown in a localized message box. UpdateUI runs only
 * when the firmware meets the minimum from GetMinimumVersionToUse; on its first pass it reads the
 * device and fills the ID text, the model list and the energy value. The text and combo events
 * then enable or disable the buttons, and each button runs one Handle method.
 * HandleMinimumVersionDisplay switches between the working panel and a warning panel.
 */
using ConfigurationTool.Src.Data.DeviceModelData;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using ConfigurationTool.Src.Ui.Screens;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using BellaZa.Common;
using System;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.Views
{
    public partial class AdvancedTechnicianView : SEUserControl
    {
        /// <summary>
        /// Dictionary key for the progress text shown while UpdateUI reads the device for the first
        /// time.
        /// </summary>
        private const string DICTIONART_KEY_UPDATE_DATA_FROM_PRODUCT_ADV_TECH = "msgRefreshScreenUpdateFromProductAdvTech";
        /// <summary>
        /// Index passed to both the set and the get energy statistic calls, so the read-back in
        /// HandleSetEnergyTotalCounter reads the same counter that was just written.
        /// </summary>
        private const ushort PORTIA_TOTAL_ENERGY_COUNTER_INDEX = 366;

        private bool _shouldChkBeActive = true;

        private string _versionWarningKey;

        /// <summary>
        /// Only builds the controls; nothing talks to the device until UpdateUI is called.
        /// </summary>
        public AdvancedTechnicianView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects the ID text as hex digits, a dash and a checksum; for example, "1A2B3C4D-"
        /// followed by its checksum yields the ID 0x1A2B3C4D = 439041101. The ID is written to
        /// parameter 0 and read back. If the board kept the value, the product IDs are updated, the
        /// board is reset, and OnCommBoardIDChanged is raised. Otherwise the old ID is restored and
        /// an error message is shown.
        /// </summary>
        private void HandleSetDeviceID()
        {
            string title = "";
            string header = Dictionary["msgToolsAdvTechSetDeviceIDHeader"];
            MessageBoxIcon icon = MessageBoxIcon.Information;

            try
            {
                string newDeviceIDTextWithCS = txtToolsAdvTechDeviceInfoSetNewDeviceID.Text;
                // Splitting on '-' gives the hex ID in part 0 and its checksum in part 1; the
                // button only becomes enabled when IsValueOK has accepted this same format.
                string[] newDeviceIDSplitter = newDeviceIDTextWithCS.Split('-');
                string newDeviceIDValueAsStringToCheckCS = Utils.GetCheckSum(newDeviceIDSplitter[0]);
                string newDeviceIDCSAsString = newDeviceIDSplitter[1];

                if (!newDeviceIDValueAsStringToCheckCS.Equals(newDeviceIDCSAsString))
                {
                    throw new Exception();
                }

                // Base 16 parse: the text holds the ID as hex, just as UpdateUI writes it with the
                // "{0:x8}" format.
                uint newCommBoardId = Convert.ToUInt32(newDeviceIDSplitter[0], 16);

                SEProduct selectedProduct = Dm.GetSelectedProduct();
                SEPortia CommBoard = selectedProduct.CommBoard;

                // Kept so the object can go back to addressing the board by its old ID if the
                // write does not hold.
                uint commBoardOriginalID = CommBoard.ID;

                // Parameter 0 carries the board ID; it is read back from the same index below to
                // confirm the write.
                SEParam param = new SEParam((ushort)0, newCommBoardId);
                CommBoard.Command_Params_Set(param, true, false);

                // Update new id so product ids can be recognized
                CommBoard.ID = newCommBoardId;

                // Check if new id as actually stored (Only complete boards will do this test,
                // replacement boards will throw uncarcheable exception so go to alternative path
                SEParam paramRead = CommBoard.Command_Params_Get((ushort)0);
                // A value that differs from the one written means the board did not store the new
                // ID, so the local ID set above has to be undone before the error is reported.
                if (paramRead.ValueUInt32 != newCommBoardId)
                {
                    // Restore original board id
                    CommBoard.ID = commBoardOriginalID;
                    throw new SEExceptionBoardReplacementPortiaIDCouldNotBeChanged();
                }
                else
                {
                    // Update Ids of all products and controllers with new Portia id
                    selectedProduct.UpdateProductIDs(CommBoard.ID);

                    // Restart device
                    CommBoard.Command_Device_Reset(true);
                    // OnCommBoardIDChanged is raised only after the reset and after the board
                    // communicates again, so listeners see the board working under its new ID.
                    CommBoard.WaitForDeviceToCommunicate();

                    if (OnCommBoardIDChanged != null)
                    {
                        OnCommBoardIDChanged(CommBoard.ID);
                    }
                }

                // Reached only on the path where the read-back matched.
                icon = MessageBoxIcon.Information;
                title = Dictionary["msgToolsAdvTechSetDeviceIDMessageOk"];
            }
            catch (SEExceptionBoardReplacementPortiaIDCouldNotBeChanged)
            {
                // This exception type gets its localized text; an exception of any other type
                // shows its own Message.
                icon = MessageBoxIcon.Error;
                title = Dictionary["msgToolsAdvTechSetDeviceIDMessageErrorPortiaIDCouldNotChange"];
            }
            catch (Exception ex)
            {
                icon = MessageBoxIcon.Error;
                title = ex.Message;
            }

            MessageBox.Show(title, header, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Returns silently when no product is selected or when the product is not an
        /// SEPLCAbleDevice. Otherwise it reads parameter 4 from the board, puts the model name
        /// chosen in the combo into it, and writes it back. On success it asks for the ribbon bar
        /// and this tab to refresh.
        /// </summary>
        private void HandleSetDeviceModel()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            if (selectedProduct == null)
            {
                return;
            }

            SEPLCAbleDevice selectedProductAsSEPLCAbleDevice = null;
            if (selectedProduct is SEPLCAbleDevice)
            {
                selectedProductAsSEPLCAbleDevice = (SEPLCAbleDevice)selectedProduct;
            }

            if (selectedProductAsSEPLCAbleDevice == null)
            {
                return;
            }

            SEParam portiadsppnModelParamNumber = null;

            string title = "";
            string header = Dictionary["msgToolsAdvTechSetDeviceModelHeader"];
            MessageBoxIcon icon = MessageBoxIcon.Information;

            try
            {
                // The parameter is read first, so the object that is written back is the board's
                // own record for index 4, with only its values changed.
                portiadsppnModelParamNumber = selectedProduct.CommBoard.Command_Params_Get((ushort)4);

                portiadsppnModelParamNumber.ValueUInt32 = 0x00000000;
                // The model name comes from the combo's selected index together with the device
                // type of the DSP that reports power, which is the same pairing UpdateUI used to
                // fill the combo.
                portiadsppnModelParamNumber.ValueString = Dm.DeviceModelInfo.GetModel(cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndex, selectedProductAsSEPLCAbleDevice.GetDSPWithPower().DeviceType);

                selectedProductAsSEPLCAbleDevice.CommBoard.Command_Params_Set(portiadsppnModelParamNumber, true, true);

                title = Dictionary["msgToolsAdvTechSetDeviceModelMessageOk"];
                icon = MessageBoxIcon.Information;

                if (OnNotifyRefreshRequired != null)
                {
                    // Both screens are named so that the ribbon bar and this tab show the new
                    // model.
                    OnNotifyRefreshRequired(new ScreenName[] { ScreenName.SE_RIBBON_BAR, ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS });
                }
            }
            catch (Exception exception)
            {
                icon = MessageBoxIcon.Error;

                // Rethrowing the caught exception inside a local try lets the catch clauses below
                // choose a localized text by exception type. Any type that is not listed shows its
                // own Message.
                try
                {
                    throw exception;
                }
                catch (TimeoutException)
                {
                    title = Dictionary["msgToolsAdvTechSetDeviceModelMessageErrorTimeout"];
                }
                catch (SEExceptionCommandAckNotReceived)
                {
                    title = Dictionary["msgToolsAdvTechSetDeviceModelMessageErrorAckNotReceived"];
                }
                catch (SEExceptionCommandNackReceived)
                {
                    title = Dictionary["msgToolsAdvTechSetDeviceModelMessageErrorNackReceived"];
                }
                catch (SEExceptionCommandNotSupportedException)
                {
                    title = Dictionary["msgToolsAdvTechSetDeviceModelMessageErrorCommandNotSupported"];
                }
                catch (Exception ex)
                {
                    title = ex.Message;
                }
            }

            MessageBox.Show(title, header, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Converts the control's decimal to float, sends it to the counter at
        /// PORTIA_TOTAL_ENERGY_COUNTER_INDEX, then reads the counter back into the control, so the
        /// control ends up showing what the device holds rather than what was typed. For example,
        /// 12.34 is sent as the nearest float and comes back as 12.34 after the decimal conversion.
        /// </summary>
        private void HandleSetEnergyTotalCounter()
        {
            float energyTotalValue = (float)nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Value;

            string title = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalHeader"];
            string header = "";
            MessageBoxIcon icon = MessageBoxIcon.Information;

            if (energyTotalValue > float.MaxValue)
            {
                header = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalMessageErrorOutOfRange"];
                icon = MessageBoxIcon.Error;
            }
            else
            {
                SEProduct selectedProduct = Dm.GetSelectedProduct();
                SEPortia CommBoard = selectedProduct.CommBoard;

                try
                {
                    CommBoard.Command_Portia_SetEnergyStatistic(PORTIA_TOTAL_ENERGY_COUNTER_INDEX, energyTotalValue);

                    float lastUpdateTotalEnergy = CommBoard.Command_Portia_GetEnergyStatistic(PORTIA_TOTAL_ENERGY_COUNTER_INDEX);
                    // If the value read back lies outside the control's Minimum and Maximum,
                    // setting Value throws, and the catch below shows that exception's message.
                    nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Value = (decimal)lastUpdateTotalEnergy;

                    header = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalMessageOk"];
                    icon = MessageBoxIcon.Information;
                }
                catch (Exception exception)
                {
                    // Same type-based rethrow as in HandleSetDeviceModel, but the texts use the
                    // energy total keys.
                    try
                    {
                        throw exception;
                    }
                    catch (TimeoutException)
                    {
                        header = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalMessageErrorTimeout"];
                    }
                    catch (SEExceptionCommandAckNotReceived)
                    {
                        header = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalMessageErrorAckNotReceived"];
                    }
                    catch (SEExceptionCommandNackReceived)
                    {
                        header = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalMessageErrorNackReceived"];
                    }
                    catch (SEExceptionCommandNotSupportedException)
                    {
                        header = Dictionary["msgToolsAdvTechSetDeviceEnergyTotalMessageErrorCommandNotSupported"];
                    }
                    catch (Exception ex)
                    {
                        header = ex.Message;
                    }
                }
            }

            // Here the variable named header holds the message text and title holds the caption,
            // which matches the argument order of MessageBox.Show.
            MessageBox.Show(header, title, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Returns silently when no product is selected. Every failure of the clear command maps to
        /// one generic error text; the exception type is not distinguished.
        /// </summary>
        private void HandleEraseAllStatistics()
        {
            SEProduct selectedProduct = Dm.GetSelectedProduct();
            if (selectedProduct == null)
            {
                return;
            }

            string title = "";
            string header = Dictionary["msgToolsAdvTechClearStatisticsHeader"];
            MessageBoxIcon icon = MessageBoxIcon.Information;

            try
            {
                selectedProduct.CommBoard.Command_Portia_ClearEnergyStatistic();

                title = Dictionary["msgToolsAdvTechClearStatisticsMessageDone"];
            }
            catch (Exception)
            {
                icon = MessageBoxIcon.Error;
                title = Dictionary["msgToolsAdvTechClearStatisticsMessageError"];
            }

            MessageBox.Show(title, header, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1);
        }

        #region View update functionality

        /// <summary>
        /// The energy statistics firmware minimum gates the whole view; the same value also fills
        /// the numbers in the warning text.
        /// </summary>
        protected override SWVersion GetMinimumVersionToUse()
        {
            SWVersion minimumVersion = SelvaVio.Devices.SEPortia.MINIMUM_SW_FOR_PORTIA_ENERGY_STATISTICS_COMMANDS;

            return minimumVersion;
        }

        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);

            // Both panels fill the control, so the panel brought to the front below is the one
            // actually seen; Visible and the z-order are both set to match.
            pnlUI.Visible = isOkByVersion;
            pnlUINoSupport.Visible = !isOkByVersion;

            SWVersion minimumVersion = GetMinimumVersionToUse();
            // The label's original text is used as the dictionary key, and the localized entry is
            // formatted with Major, Minor and Build as arguments 0, 1 and 2.
            if (_versionWarningKey == null)
            {
                _versionWarningKey = lblToolsAdvTechVersionWarning.Text;
            }
            lblToolsAdvTechVersionWarning.Text = string.Format(Dm.Dictionary[_versionWarningKey], minimumVersion.Major, minimumVersion.Minor, minimumVersion.Build);

            if (isOkByVersion)
            {
                pnlUI.BringToFront();
                pnlUINoSupport.SendToBack();
            }
            else
            {
                pnlUI.SendToBack();
                pnlUINoSupport.BringToFront();
            }
        }

        /// <summary>
        /// Applies the same parse as HandleSetDeviceID but returns false instead of throwing. Empty
        /// or null text returns false. Text with no '-' fails on index 1. A checksum mismatch
        /// fails. Non-hex digits, or more than eight hex digits (for example "123456789", which
        /// overflows UInt32), fail in Convert. All of these failures are caught and give false.
        /// </summary>
        private bool IsValueOK(string value)
        {
            bool isValueOK = false;

            if (string.IsNullOrEmpty(value))
            {
                return isValueOK;
            }

            try
            {
                string[] newDeviceIDSplitter = value.Split('-');
                string newDeviceIDValueCheckSum = Utils.GetCheckSum(newDeviceIDSplitter[0]);
                string newDeviceIDCs = newDeviceIDSplitter[1];

                if (!newDeviceIDValueCheckSum.Equals(newDeviceIDCs))
                {
                    throw new Exception();
                }

                UInt32 newDeviceIDValueAsUInt = Convert.ToUInt32(newDeviceIDSplitter[0], 16);

                isValueOK = (newDeviceIDValueAsUInt >= 0);
            }
            catch (Exception)
            {
                isValueOK = false;
            }

            return isValueOK;
        }

        /// <summary>
        /// This override and the plain overrides after it only call the base class; they add
        /// nothing to the view's life cycle.
        /// </summary>
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();
        }

        public override void ClearUI()
        {
            base.ClearUI();
        }

        /// <summary>
        /// Each control's Name is used as its dictionary key, so renaming a control means renaming
        /// its dictionary entry too.
        /// </summary>
        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            lblToolsAdvTechDeviceInfoHeader.Text = Dm.Dictionary[lblToolsAdvTechDeviceInfoHeader.Name];
            btnToolsAdvTechDeviceInfoSetNewDeviceID.Text = Dm.Dictionary[btnToolsAdvTechDeviceInfoSetNewDeviceID.Name];
            btnToolsAdvTechDeviceInfoSetNewDeviceModel.Text = Dm.Dictionary[btnToolsAdvTechDeviceInfoSetNewDeviceModel.Name];

            lblToolsAdvTechEnergyStatisticsHeader.Text = Dm.Dictionary[lblToolsAdvTechEnergyStatisticsHeader.Name];
            btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Text = Dm.Dictionary[btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Name];

            lblToolsAdvTechDeviceInfoSetNewDeviceModel.Text = Dm.Dictionary[lblToolsAdvTechDeviceInfoSetNewDeviceModel.Name];
        }

        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        /// <summary>
        /// Does nothing on firmware below the minimum. Device data is read and the controls are
        /// filled only on the first call; WasScreenUpdatedOnce set at the end makes later calls
        /// skip this work. The progress bar is started, moved to 100 after DataUpdate_Spec, and
        /// ended around the read.
        /// </summary>
        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            if (!IsOkByVersion)
            {
                return;
            }

            if (!WasScreenUpdatedOnce)
            {
                string dataUpdateFromHWString = Dictionary[DICTIONART_KEY_UPDATE_DATA_FROM_PRODUCT_ADV_TECH];

                if (OnStartProgressBar != null)
                {
                    OnStartProgressBar(false, false);
                }

                if (selectedProduct != null)
                {
                    selectedProduct.DataUpdate_Spec(true);

                    if (OnUpdateProgressBar != null)
                    {
                        OnUpdateProgressBar(dataUpdateFromHWString, 100);
                    }
                }

                if (OnEndProgressBar != null)
                {
                    OnEndProgressBar(false);
                }

                if (selectedProduct == null)
                {
                    return;
                }

                // Formats the ID as eight uppercase hex digits, for example 255 becomes
                // "000000FF", and then appends the checksum. Assigning the text fires TextChanged,
                // which enables the ID button through IsValueOK.
                string devicePortiaId = string.Format("{0:x8}", selectedProduct.CommBoard.ID).ToUpper();
                string devicePortiaIdCs = Utils.GetCheckSum(devicePortiaId);
                txtToolsAdvTechDeviceInfoSetNewDeviceID.Text = string.Format("{0}-{1}", devicePortiaId, devicePortiaIdCs);

                // Clearing the items also clears the selection, so the model button state depends
                // only on the index chosen below.
                cmbToolsAdvTechDeviceInfoSetNewDeviceModel.Items.Clear();

                if (selectedProduct is SEPLCAbleDevice)
                {
                    SEPLCAbleDevice selectedProductAsSEPLCAbleDevice = (SEPLCAbleDevice)selectedProduct;
                    DeviceType productType = selectedProductAsSEPLCAbleDevice.GetDSPWithPower().DeviceType;

                    System.Collections.Generic.List<DeviceModel> models = Dm.DeviceModelInfo.GetList(productType);

                    if (models != null)
                    {
                        foreach (DeviceModel deviceModel in models)
                        {
                            cmbToolsAdvTechDeviceInfoSetNewDeviceModel.Items.Add(deviceModel.Model);
                        }

                        string productCurrentModel = selectedProductAsSEPLCAbleDevice.DataSystemStatus.ProductModel;
                        // The current model's position in the list becomes the selection; an index
                        // of -1 leaves the combo empty and the button disabled.
                        int indexForProductCurrentModel = Dm.DeviceModelInfo.GetIndex(productCurrentModel, productType);
                        cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndex = indexForProductCurrentModel;
                    }
                    else
                    {
                        cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndex = -1;
                    }
                }
                else
                {
                    cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndex = -1;
                }

                int currentIndex = cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndex;
                // Set directly as well, because SelectedIndexChanged does not fire when the new
                // index equals the old one.
                btnToolsAdvTechDeviceInfoSetNewDeviceModel.Enabled = (currentIndex >= 0);

                // Shows the total energy from the data just read, as the starting value for
                // editing.
                nudToolsAdvTechEnergyStatisticsSetNewTotalEnergy.Value = (decimal)selectedProduct.DataSystemStatus.TotalEnergy;

                WasScreenUpdatedOnce = true;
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

        #endregion View update functionality

        #region Nested User Control Events

        /// <summary>
        /// These handlers pass progress and notification calls on to this view's own events with
        /// the same arguments, and do nothing when nobody is subscribed.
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

        #endregion Nested User Control Events

        #region UI Events

        /// <summary>
        /// The ID button is enabled on every keystroke only while the text passes the full checksum
        /// and hex check.
        /// </summary>
        private void txtToolsAdvTechDeviceInfoSetNewDeviceID_TextChanged(object sender, EventArgs e)
        {
            btnToolsAdvTechDeviceInfoSetNewDeviceID.Enabled = IsValueOK(txtToolsAdvTechDeviceInfoSetNewDeviceID.Text);
        }

        /// <summary>
        /// A model can be written only while an entry is selected; -1 disables the button.
        /// </summary>
        private void cmbToolsAdvTechDeviceInfoSetNewDeviceModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int currentIndex = cmbToolsAdvTechDeviceInfoSetNewDeviceModel.SelectedIndex;
            btnToolsAdvTechDeviceInfoSetNewDeviceModel.Enabled = (currentIndex >= 0);
        }

        /// <summary>
        /// Each click handler just runs its Handle method, which shows its own result message.
        /// </summary>
        private void btnToolsAdvTechDeviceInfoSetNewDeviceID_Click(object sender, EventArgs e)
        {
            HandleSetDeviceID();
        }

        private void btnToolsAdvTechDeviceInfoSetNewDeviceModel_Click(object sender, EventArgs e)
        {
            HandleSetDeviceModel();
        }

        private void btnToolsAdvTechEnergyStatisticsSetNewTotalEnergy_Click(object sender, EventArgs e)
        {
            HandleSetEnergyTotalCounter();
        }

        private void btnToolsAdvTechEnergyStatisticsEraseAllStatistics_Click(object sender, EventArgs e)
        {
            HandleEraseAllStatistics();
        }

        #endregion UI Events
    }
}
