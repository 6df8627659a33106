/*
 * Shows a device's version data, configuration status and display panel as three sub-panels inside
 * one screen. Each lifecycle call (data connections, clearing, texts, version, update, refresh,
 * finalize, shutdown) runs the base behaviour first, then passes the same call to the sub-panels
 * in a fixed order: version data, configuration status, display panel. The first allowed UpdateUI
 * reads four groups of settings from the product and reports progress between them. Progress and
 * communication-error events raised by the sub-panels are re-raised unchanged to whoever
 * subscribes to this screen.
 */
using ConfigurationTool.Src.Ui.Components;
using System.Collections.Generic;
using System.Windows.Forms;

using SEProduct = ConfigurationTool.Src.Model.Devices.Base.SEProduct;

namespace ConfigurationTool.Src.Ui.Views
{
    public partial class SystemInformationView : SEUserControl
    {
        #region Private Const

        /// <summary>
        /// Key into Dictionary whose value becomes the task text shown with each progress step of
        /// the first update.
        /// </summary>
        private const string DICTIONART_KEY_UPDATE_DATA_FROM_PRODUCT = @"msgRefreshScreenUpdateFromProduct";

        #endregion

        #region Events

        /// <summary>
        /// Raised both by UpdateUI and by the seuc_ forwarding handlers; with no subscriber the
        /// null-conditional invocations do nothing.
        /// </summary>
        public event SEUserControl.OnStartProgressBarEventHandler OnStartProgressBar;
        public event SEUserControl.OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event SEUserControl.OnEndProgressBarEventHandler OnEndProgressBar;
        public event SEUserControl.OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event SEUserControl.OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event SEUserControl.OnNotifyNackHandler OnNotifyNack;

        #endregion

        public SystemInformationView() : base()
        {
            InitializeComponent();
        }

        #region Versions Management
        /// <summary>
        /// Adds nothing of its own, so this screen uses the base minimum version and display
        /// handling.
        /// </summary>
        protected override BellaZa.Common.SWVersion GetMinimumVersionToUse()
        {
            return base.GetMinimumVersionToUse();
        }

        protected override void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
            base.HandleMinimumVersionDisplay(isOkByVersion);
        }
        #endregion

        #region ISEControl Members

        /// <summary>
        /// Base setup runs before the sub-panels; the other lifecycle overrides below follow the
        /// same base-first order.
        /// </summary>
        public override void SetupDataConnections()
        {
            base.SetupDataConnections();

            systemInformationVersionData.SetupDataConnections();
            systemInformationConfigurationStatus.SetupDataConnections();
            lcdPanel.SetupDataConnections();
        }

        public override void ClearUI()
        {
            base.ClearUI();

            systemInformationVersionData.ClearUI();
            systemInformationConfigurationStatus.ClearUI();
            lcdPanel.ClearUI();
        }

        public override void UpdateScreenTexts()
        {
            base.UpdateScreenTexts();

            systemInformationVersionData.UpdateScreenTexts();
            systemInformationConfigurationStatus.UpdateScreenTexts();
            lcdPanel.UpdateScreenTexts();
        }

        public override void UpdateByVersion(BellaZa.Common.SWVersion version)
        {
            base.UpdateByVersion(version);

            systemInformationVersionData.UpdateByVersion(version);
            systemInformationConfigurationStatus.UpdateByVersion(version);
            lcdPanel.UpdateByVersion(version);
        }


        public override void UpdateUI(SEProduct selectedProduct)
        {
            base.UpdateUI(selectedProduct);

            // When the version check fails, the sub-panels receive no UpdateUI call and no device
            // read happens.
            if (!IsOkByVersion) { return; }

            // The flag is set only after the read block, so every later UpdateUI skips the device
            // reads and goes straight to the sub-panels.
            if (!WasScreenUpdatedOnce)
            {
                string taskName = Dictionary[DICTIONART_KEY_UPDATE_DATA_FROM_PRODUCT];

                // Both arguments are false, so progress starts with neither the main window nor
                // the tabs locked.
                OnStartProgressBar?.Invoke(false, false);

                // With a null product, progress still starts and ends and the flag is still set,
                // so no read is attempted on later calls even once a product is selected.
                if (selectedProduct != null)
                {
                    selectedProduct.DataUpdate_Spec(false);
                    // Each progress value is reported after its read returns, climbing 10, 40, 60,
                    // then 100 when all four reads are done.
                    OnUpdateProgressBar?.Invoke(taskName, 10);

                    selectedProduct.DataUpdate_Regional();
                    OnUpdateProgressBar?.Invoke(taskName, 40);

                    selectedProduct.DataUpdate_Comm_RS485();
                    OnUpdateProgressBar?.Invoke(taskName, 60);

                    selectedProduct.DataUpdate_Comm_ZigBee();
                    OnUpdateProgressBar?.Invoke(taskName, 100);
                }

                // False is passed as withUnLock, matching the start call that locked nothing.
                OnEndProgressBar?.Invoke(false);

                WasScreenUpdatedOnce = true;
            }

            // The sub-panels are updated only after the reads above, so on the first pass they
            // receive the product with its newly read settings.
            systemInformationVersionData.UpdateUI(selectedProduct);
            systemInformationConfigurationStatus.UpdateUI(selectedProduct);
            lcdPanel.UpdateUI(selectedProduct);
        }

        public override void RefreshUI(SEProduct selectedProduct)
        {
            base.RefreshUI(selectedProduct);

            systemInformationVersionData.RefreshUI(selectedProduct);
            systemInformationConfigurationStatus.RefreshUI(selectedProduct);
            lcdPanel.RefreshUI(selectedProduct);
        }

        public override void FinalizeControl(SEProduct selectedProduct)
        {
            base.FinalizeControl(selectedProduct);

            systemInformationVersionData.FinalizeControl(selectedProduct);
            systemInformationConfigurationStatus.FinalizeControl(selectedProduct);
            lcdPanel.FinalizeControl(selectedProduct);
        }

        public override void ShutDownControl(SEProduct selectedProduct)
        {
            base.ShutDownControl(selectedProduct);

            systemInformationVersionData.ShutDownControl(selectedProduct);
            systemInformationConfigurationStatus.ShutDownControl(selectedProduct);
            lcdPanel.ShutDownControl(selectedProduct);
        }

        public override void ClearDataConnections()
        {
            base.ClearDataConnections();

            systemInformationVersionData.ClearDataConnections();
            systemInformationConfigurationStatus.ClearDataConnections();
            lcdPanel.ClearDataConnections();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// These handlers are attached to all three sub-panels, so any of them can drive this
        /// screen's progress and error events with the same arguments.
        /// </summary>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            OnStartProgressBar?.Invoke(withLockMain, withLockTabs);
        }

        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            OnUpdateProgressBar?.Invoke(text, value);
        }

        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            OnEndProgressBar?.Invoke(withUnLock);
        }

        private void seuc_OnNotifyTimeout()
        {
            OnNotifyTimeout?.Invoke();
        }

        private void seuc_OnNotifyAckNotReceived()
        {
            OnNotifyAckNotReceived?.Invoke();
        }

        private void seuc_OnNotifyNack()
        {
            OnNotifyNack?.Invoke();
        }
        #endregion
    }
}
