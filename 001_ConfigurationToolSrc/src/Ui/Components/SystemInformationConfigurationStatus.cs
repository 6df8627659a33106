/*
 * A status panel that shows the device's language for any selected product and, for inverters
 * only, its configured country with index. UpdateScreenTexts translates the fixed captions by
 * using each label's Name as the Dictionary key. UpdateUI fills in the values and decides whether
 * the country row is visible. ClearUI blanks the values and hides the country row, so the row
 * stays hidden until a later UpdateUI finds an Inverter. The private seuc_ handlers re-raise
 * progress and acknowledgement notifications to whoever subscribed to this control's events.
 */
using ConfigurationTool.Properties;
using ConfigurationTool.Src.Model.Devices.Base;
using BellaZa.Common;
using BellaZa.Debug;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigurationTool.Src.Ui.Components
{
    public class SystemInformationConfigurationStatus : SEUserControl
    {
        /// <summary>
        /// Dispose releases this container only when disposing is true and the container is
        /// non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Shown only while the selected product is an Inverter, and holds text of the form
        /// "shortName (index)".
        /// </summary>
        private Label lblDeviceDataSystemInfoConfigStatusDeviceCountryValue;
        private Label lblDeviceDataSystemInfoConfigStatusDeviceCountry;
        private Label lblDeviceDataSystemInfoConfigStatusDeviceLangValue;
        private Label lblDeviceDataSystemInfoConfigStatusDeviceLang;
        private Label lblDeviceDataSystemInfoConfigStatusHeader;

        #region Events To Containing Control
        /// <summary>
        /// Raised only by the matching seuc_ handler below, and only when a subscriber exists.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;

        #endregion

        public SystemInformationConfigurationStatus()
        {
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
        /// The captions are left as they are; only the value labels are emptied and the country row
        /// is hidden.
        /// </summary>
        public override void ClearUI()
        {
            base.ClearUI();

            lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Text = "";
            lblDeviceDataSystemInfoConfigStatusDeviceCountry.Visible = false;
            lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Visible = false;
            lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Text = "";
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            // The key is the control's Name string, so renaming a label in the designer changes
            // the key looked up here.
            lblDeviceDataSystemInfoConfigStatusHeader.Text = Dictionary[lblDeviceDataSystemInfoConfigStatusHeader.Name];
            lblDeviceDataSystemInfoConfigStatusDeviceLang.Text = Dictionary[lblDeviceDataSystemInfoConfigStatusDeviceLang.Name];
            lblDeviceDataSystemInfoConfigStatusDeviceCountry.Text = Dictionary[lblDeviceDataSystemInfoConfigStatusDeviceCountry.Name];
        }

        public override void UpdateByVersion(SWVersion version)
        {
            base.UpdateByVersion(version);
        }

        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // When the version check fails, the labels keep whatever text they held before.
            if (!IsOkByVersion)
            {
                return;
            }

            // The stored index is cast to the LANGUAGES enum, and ToString yields the member name,
            // which becomes the Dictionary key. An index with no matching member yields its digits
            // as the name instead.
            var deviceLang =  ((SelvaVio.Devices.LANGUAGES)(int)selectedProduct.DataRegional.LanguageIndex).ToString();
           
            lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Text = Dictionary[deviceLang];

            // The is test alone already returns false for null.
            bool isInverter = selectedProduct != null && selectedProduct is Inverter;
            // The caption and value labels are toggled together so the row never shows
            // half-filled.
            lblDeviceDataSystemInfoConfigStatusDeviceCountry.Visible = isInverter;
            lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Visible = isInverter;

            if (isInverter)
            {
                Inverter inv = (Inverter)selectedProduct;
                // The index and the short name both come from the inverter's regional data and are
                // shown side by side.
                uint countryIndex = inv.DataRegionalInverter.CountryIndex;
                string country = inv.DataRegionalInverter.CountryShortName;

                // For example, short name "ABC" with index 7 gives "ABC (7)".
                string countryStr = String.Format("{0} ({1})", country, countryIndex);
                lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Text = countryStr;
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

        #region Events From Sub UserControls

        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            // The null check keeps a raise without subscribers from throwing
            // NullReferenceException.
            if (OnStartProgressBar != null)
            {
                OnStartProgressBar(withLockMain, withLockTabs);
            }
        }

        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            // The text and progress value are passed through unchanged.
            if (OnUpdateProgressBar != null)
            {
                OnUpdateProgressBar(text, value);
            }
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            // The unlock flag is passed through unchanged to the end-of-progress subscriber.
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(withUnLock);
            }
        }

        private void seuc_OnNotifyTimeout()
        {
            // The timeout notification carries no data and is forwarded as is.
            if (OnNotifyTimeout != null)
            {
                OnNotifyTimeout();
            }
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            // Forwarded only when someone has subscribed to OnNotifyAckNotReceived.
            if (OnNotifyAckNotReceived != null)
            {
                OnNotifyAckNotReceived();
            }
        }

        private void seuc_OnNotifyNack()
        {
            // Forwarded only when someone has subscribed to OnNotifyNack.
            if (OnNotifyNack != null)
            {
                OnNotifyNack();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose runs in every case, whether or not the container existed.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang = new System.Windows.Forms.Label();
            this.lblDeviceDataSystemInfoConfigStatusHeader = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDeviceDataSystemInfoConfigStatusDeviceCountryValue
            // 
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.AutoSize = true;
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Location = new System.Drawing.Point(204, 72);
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Name = "lblDeviceDataSystemInfoConfigStatusDeviceCountryValue";
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Size = new System.Drawing.Size(116, 16);
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.TabIndex = 34;
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue.Text = "Germany (4/GRM)";
            // 
            // lblDeviceDataSystemInfoConfigStatusDeviceCountry
            // 
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.AutoSize = true;
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.Location = new System.Drawing.Point(11, 72);
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.Name = "lblDeviceDataSystemInfoConfigStatusDeviceCountry";
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.Size = new System.Drawing.Size(102, 16);
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.TabIndex = 33;
            this.lblDeviceDataSystemInfoConfigStatusDeviceCountry.Text = "Device Country:";
            // 
            // lblDeviceDataSystemInfoConfigStatusDeviceLangValue
            // 
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.AutoSize = true;
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Location = new System.Drawing.Point(203, 45);
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Name = "lblDeviceDataSystemInfoConfigStatusDeviceLangValue";
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Size = new System.Drawing.Size(52, 16);
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.TabIndex = 32;
            this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue.Text = "English";
            // 
            // lblDeviceDataSystemInfoConfigStatusDeviceLang
            // 
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.AutoSize = true;
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.Location = new System.Drawing.Point(10, 45);
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.Name = "lblDeviceDataSystemInfoConfigStatusDeviceLang";
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.Size = new System.Drawing.Size(118, 16);
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.TabIndex = 31;
            this.lblDeviceDataSystemInfoConfigStatusDeviceLang.Text = "Device Language:";
            // 
            // lblDeviceDataSystemInfoConfigStatusHeader
            // 
            this.lblDeviceDataSystemInfoConfigStatusHeader.AutoSize = true;
            this.lblDeviceDataSystemInfoConfigStatusHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceDataSystemInfoConfigStatusHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblDeviceDataSystemInfoConfigStatusHeader.ForeColor = System.Drawing.Color.Black;
            this.lblDeviceDataSystemInfoConfigStatusHeader.Location = new System.Drawing.Point(7, 9);
            this.lblDeviceDataSystemInfoConfigStatusHeader.Name = "lblDeviceDataSystemInfoConfigStatusHeader";
            this.lblDeviceDataSystemInfoConfigStatusHeader.Size = new System.Drawing.Size(155, 20);
            this.lblDeviceDataSystemInfoConfigStatusHeader.TabIndex = 30;
            this.lblDeviceDataSystemInfoConfigStatusHeader.Text = "Configuration Status";
            // 
            // SystemInformationConfigurationStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Status4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lblDeviceDataSystemInfoConfigStatusDeviceCountryValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoConfigStatusDeviceCountry);
            this.Controls.Add(this.lblDeviceDataSystemInfoConfigStatusDeviceLangValue);
            this.Controls.Add(this.lblDeviceDataSystemInfoConfigStatusDeviceLang);
            this.Controls.Add(this.lblDeviceDataSystemInfoConfigStatusHeader);
            this.DoubleBuffered = true;
            this.Name = "SystemInformationConfigurationStatus";
            this.Size = new System.Drawing.Size(350, 192);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
