/*
 * Base of every view and component of the main window. It gives them the data manager and its
 * dictionary, the progress and communication-error delegates and events the main window listens
 * to, and the lifecycle calls the main window makes on the current screen: FinalizeControl,
 * UpdateByVersion, UpdateScreenTexts, then UpdateUI. UpdateUI compares the stored comm-board
 * version with GetMinimumVersionToUse and sets IsOkByVersion before the subclass reads it.
 * ClearUI and RefreshUI clear WasScreenUpdatedOnce, so the next UpdateUI reads the device again.
 */
using BellaZa.Common;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.Screens;
using System.Windows.Forms;

using SEProduct = ConfigurationTool.Src.Model.Devices.Base.SEProduct;

namespace ConfigurationTool.Src.Ui.Components
{
    public class SEUserControl : UserControl
    {
        #region Delegates

        public delegate void OnStartProgressBarEventHandler(bool withLockMain, bool withLockTabs);
        public delegate void OnUpdateProgressBarEventHandler(string text, int value);
        public delegate void OnEndProgressBarEventHandler(bool withUnLock);
        public delegate void OnNotifyTimeoutEventHandler();
        public delegate void OnNotifyAckNotReceivedEventHandler();
        public delegate void OnNotifyNackHandler();
        public delegate void OnNotifyConnectionLostEventHandler();
        public delegate void OnNotifyRefreshRequiredEventHandler(ScreenName[] screenNames);

        #endregion

        #region Events

        /// <summary>
        /// Subclasses that raise these declare their own events of the same names.
        /// </summary>
        public event OnStartProgressBarEventHandler OnStartProgressBar;
        public event OnUpdateProgressBarEventHandler OnUpdateProgressBar;
        public event OnEndProgressBarEventHandler OnEndProgressBar;
        public event OnNotifyTimeoutEventHandler OnNotifyTimeout;
        public event OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;
        public event OnNotifyNackHandler OnNotifyNack;

        #endregion

        /// <summary>
        /// Comm-board version last passed to UpdateByVersion; null when there is none.
        /// </summary>
        private SWVersion _version;

        public SEUserControl()
            : base()
        {
        }

        #region Properties

        /// <summary>
        /// The application's data manager.
        /// </summary>
        protected DataManager Dm
        {
            get { return DataManager.Instance; }
        }

        /// <summary>
        /// The data manager's dictionary, read by key for every text shown.
        /// </summary>
        protected SEStorage.SEDictionary Dictionary
        {
            get { return Dm.Dictionary; }
        }

        /// <summary>
        /// Set by a subclass after its first full update; cleared by ClearUI and RefreshUI.
        /// </summary>
        protected bool WasScreenUpdatedOnce { get; set; }

        /// <summary>
        /// Result of the last UpdateUI version check: true when there is no minimum version or
        /// the stored version reaches it.
        /// </summary>
        protected bool IsOkByVersion { get; private set; }

        #endregion

        #region Versions Management

        /// <summary>
        /// Minimum comm-board version this control needs; null means no limit.
        /// </summary>
        protected virtual SWVersion GetMinimumVersionToUse()
        {
            return null;
        }

        /// <summary>
        /// Lets a subclass show or hide what depends on the version check; the base shows nothing.
        /// </summary>
        protected virtual void HandleMinimumVersionDisplay(bool isOkByVersion)
        {
        }

        #endregion

        #region ISEControl Members

        public virtual void SetupDataConnections()
        {
        }

        public virtual void ClearDataConnections()
        {
        }

        /// <summary>
        /// The data shown is gone, so the next UpdateUI reads the device again.
        /// </summary>
        public virtual void ClearUI()
        {
            WasScreenUpdatedOnce = false;
        }

        public virtual void UpdateScreenTexts()
        {
        }

        /// <summary>
        /// Stores the version UpdateUI checks against the minimum.
        /// </summary>
        public virtual void UpdateByVersion(SWVersion version)
        {
            _version = version;
        }

        /// <summary>
        /// Sets IsOkByVersion from the stored version and the minimum, then lets the subclass
        /// show the result.
        /// </summary>
        public virtual void UpdateUI(SEProduct selectedProduct)
        {
            SWVersion minimumVersion = GetMinimumVersionToUse();
            IsOkByVersion = ReferenceEquals(minimumVersion, null)
                || (!ReferenceEquals(_version, null) && _version >= minimumVersion);
            HandleMinimumVersionDisplay(IsOkByVersion);
        }

        /// <summary>
        /// A refresh asks for fresh device data, so the next UpdateUI reads it again.
        /// </summary>
        public virtual void RefreshUI(SEProduct selectedProduct)
        {
            WasScreenUpdatedOnce = false;
        }

        public virtual void FinalizeControl(SEProduct selectedProduct)
        {
        }

        public virtual void ShutDownControl(SEProduct selectedProduct)
        {
        }

        public virtual void HandleUIBySpecialVersion(SEProduct selectedProduct)
        {
        }

        #endregion
    }
}
