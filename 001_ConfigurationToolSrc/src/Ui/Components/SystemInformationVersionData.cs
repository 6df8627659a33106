/*
 * Fills a fixed panel of labels with the selected product's model, serial number and communication
 * board version, plus the DSP1 and DSP2 version rows for some device types. ClearUI blanks the
 * value labels and hides both DSP rows, UpdateScreenTexts sets each caption from the Dictionary
 * entry keyed by the label's Name, and UpdateUI writes values only while the base class reports
 * IsOkByVersion. The DSP1 row depends on SEPLCAbleDevice and the DSP2 row on Inverter, and a
 * version that cannot be read shows the Dictionary's msgUnSupported text. The other overrides pass
 * calls to the base class, and the private handlers pass events on to this control's subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.Devices;
using BellaZa.Common;

namespace ConfigurationTool.Src.Ui.Components
{
    public partial class SystemInformationVersionData : SEUserControl
    {
        public SystemInformationVersionData() : base()
        {
            // Builds the labels that every later method writes to, so it has to run before any of
            // them.
            InitializeComponent();
        }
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

        /// <summary>
        /// Returns the panel to its state before any product is shown: value labels empty and both
        /// DSP rows hidden. The caption labels keep their text, and UpdateUI sets the DSP row
        /// visibility again from the product type.
        /// </summary>
        public override void ClearUI()
        {
            base.ClearUI();

            lblDeviceDataSystemInfoVersionInfoInverterModelValue.Text = "";
            lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Text = "";
            lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Text = "";
            
            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Visible = false;
            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Visible = false;

            lblDeviceDataSystemInfoVersionInfoPowerVersion.Visible = false;
            lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Visible = false;

            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Text = "";
            lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Text = "";
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            // Each caption is looked up by the label's Name, so renaming a label in the designer
            // changes the key, and the Dictionary then needs an entry under the new name.
            lblDeviceDataSystemInfoVersionInfoHeader.Text = Dictionary[lblDeviceDataSystemInfoVersionInfoHeader.Name];
            lblDeviceDataSystemInfoVersionInfoInverterModel.Text = Dictionary[lblDeviceDataSystemInfoVersionInfoInverterModel.Name];
            lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Text = Dictionary[lblDeviceDataSystemInfoVersionInfoInverterSerialNumber.Name];
            lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Text = Dictionary[lblDeviceDataSystemInfoVersionInfoCommBoardVersion.Name];
            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Text = Dictionary[lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Name];
            lblDeviceDataSystemInfoVersionInfoPowerVersion.Text = Dictionary[lblDeviceDataSystemInfoVersionInfoPowerVersion.Name];

        }

        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // When the base class has set IsOkByVersion to false, nothing is written, so the
            // labels keep their previous text, for example the blanks and hidden rows left by
            // ClearUI.
            if (!IsOkByVersion)
            {
                return;
            }
            
            lblDeviceDataSystemInfoVersionInfoInverterModelValue.Text = selectedProduct.DataSystemStatus.ProductModel;
            lblDeviceDataSystemInfoVersionInfoInverterSerialNumberValue.Text = selectedProduct.DataSystemStatus.ProductSerialNumber;
            // The raw CommBoardVersion is not shown directly; the product's CommBoard object turns
            // it into the display string.
            lblDeviceDataSystemInfoVersionInfoCommBoardVersionValue.Text = selectedProduct.CommBoard.GetSWVersionString(selectedProduct.DataSystemStatus.CommBoardVersion);

            // The two type tests are independent: a product that passes only this one shows just
            // the DSP1 row, and one that passes both shows both rows. Visibility is set before any
            // version is read, so a shown row stays visible even when its value cannot be
            // formatted.
            bool showDspForInverter = selectedProduct is SEPLCAbleDevice;
            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersion.Visible = showDspForInverter;
            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Visible = showDspForInverter;
            // Stays empty when the DSP1 row is hidden, so the hidden label still gets an empty
            // string.
            string valueBoard = "";

            bool showDspPowerVersion = selectedProduct is Inverter;
            lblDeviceDataSystemInfoVersionInfoPowerVersion.Visible = showDspPowerVersion;
            lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Visible = showDspPowerVersion;
            string valuePower = "";

            if (showDspForInverter)
            {
                try
                {
                    SEPLCAbleDevice plcable = (SEPLCAbleDevice)selectedProduct;
                    SEDSP dsp = plcable.GetDSPWithPower();
                    // The version is read only when GetDSPWithPower returned a DSP. It is
                    // formatted only when both the DSP and the version are present. For example, a
                    // null DSP gives a null version, then a null valueBoard, and the next step
                    // turns null or empty into msgUnSupported.
                    SWVersion versionDSP = dsp != null ? plcable.DataSystemStatusDSP.DigitalBoardVersion : null;
                    valueBoard = dsp != null && versionDSP != null ? dsp.GetSWVersionString(versionDSP) : null;
                    valueBoard = string.IsNullOrEmpty(valueBoard) ? Dictionary["msgUnSupported"] : valueBoard;
                }
                catch (Exception) { valueBoard = Dictionary["msgUnSupported"]; }
            }
            // The label is always written after the branch, so its old text is replaced by the
            // formatted version, msgUnSupported or an empty string.
            lblDeviceDataSystemInfoVersionInfoDeviceBoardVersionValue.Text = valueBoard;
            
            if (showDspPowerVersion)
            {
                try
                {
                    Inverter inverter = (Inverter)selectedProduct;
                    SEInverterDSP dspPower = inverter.GetInverterDSP();
                    // Follows the DSP1 pattern but uses the inverter DSP's PowerBoardVersion and
                    // GetSWVersionPowerString. A null GetInverterDSP result, a null
                    // PowerBoardVersion or an empty formatted string all end as msgUnSupported.
                    var versionDSPPower = dspPower != null ? inverter.DataSystemStatusInverterDSP.PowerBoardVersion : null;
                    valuePower = dspPower != null && versionDSPPower != null ? dspPower.GetSWVersionPowerString(versionDSPPower) : null;
                    valuePower = string.IsNullOrEmpty(valuePower) ? Dictionary["msgUnSupported"] : valuePower;
                }
                catch (Exception) { valuePower = Dictionary["msgUnSupported"]; }
            }
            lblDeviceDataSystemInfoVersionInfoPowerVersionValue.Text = valuePower;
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

        #region UI EVENT HANDLERS

        /// <summary>
        /// When start the progress bar
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            // Re-raises the event to this control's own subscribers. The null check skips the call
            // when no handler is attached, because invoking a null delegate would throw a
            // NullReferenceException.
            if (OnStartProgressBar != null)
            {
                OnStartProgressBar(withLockMain, withLockTabs);
            }
        }

        /// <summary>
        /// When update the progress bar
        /// </summary>
        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            // Passes the text and value through unchanged; no range is checked here.
            if (OnUpdateProgressBar != null)
            {
                OnUpdateProgressBar(text, value);
            }
        }

        /// <summary>
        /// When end the progress bar
        /// </summary>
        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(withUnLock);
            }
        }

        /// <summary>
        /// When Notify about a Timeout
        /// </summary>
        private void seuc_OnNotifyTimeout()
        {
            // Same forwarding pattern as the progress bar handlers, with no arguments; the Ack and
            // Nack handlers below work the same way.
            if (OnNotifyTimeout != null)
            {
                OnNotifyTimeout();
            }
        }
        
        /// <summary>
        /// When Notify about a Ack not Received
        /// </summary>
        private void seuc_OnNotifyAckNotReceived()
        {
            if (OnNotifyAckNotReceived != null)
            {
                OnNotifyAckNotReceived();
            }
        }
        
        /// <summary>
        /// When NACK was sent
        /// </summary>
        private void seuc_OnNotifyNack()
        {
            if (OnNotifyNack != null)
            {
                OnNotifyNack();
            }
        }
        #endregion UI EVENT HANDLERS

        #region ON EVENT HANDLERS

        /// <summary>
        /// on StartProgressBar event handler
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;

        /// <summary>
        /// on UpdateProgressBar event handler
        /// </summary>
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;

        /// <summary>
        /// on EndProgressBar event handler
        /// </summary>
        public event OnEndProgressBarEventHandler OnEndProgressBar;

        /// <summary>
        /// on Notify Timeout event handler
        /// </summary>
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;

        /// <summary>
        /// on Notify Ack not Received event handler
        /// </summary>
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;

        /// <summary>
        /// on Notify Nack event handler
        /// </summary>
        public event OnNotifyNackHandler OnNotifyNack;
        #endregion ON EVENT HANDLERS
    }
}
