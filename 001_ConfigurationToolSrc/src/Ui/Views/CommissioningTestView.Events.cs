/*
 * Re-raises the progress-bar and device-notification events of the inner parameters table as this
 * view's own events, so a host that listens on the view gets them. InitializeComponent subscribes
 * each private handler to the matching event of commissioningTestParamsTable, and the handler
 * passes its arguments through unchanged. The Notify methods in the other partial raise the same
 * events directly for test progress. When nothing has subscribed, each handler does nothing.
 */
using SelvaVio;
using System.Windows.Forms;
using SelvaVio.Devices;
using BellaZa.Common;
using SelvaVio.Exceptions;
using SelvaVio.Records.Extra;
using SelvaVio.CommissioningTest.Base;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using SelvaVio.CommissioningTest.CommTestData;
using ConfigurationTool.Src.Ui.Reports;
using SelvaVio.CommissioningTest;

namespace ConfigurationTool.Src.Ui.Views
{
    /// <summary>
    /// Commissioning test user control.
    /// </summary>
    public partial class CommissioningTestView : ISECommissioningTestNotifiable
    {
        #region Events

        /// <summary>
        /// Start progress bar interface event.
        /// </summary>
        public event Components.SEUserControl.OnStartProgressBarEventHandler OnStartProgressBar;

        /// <summary>
        /// Update progress bar interface event.
        /// </summary>
        public event Components.SEUserControl.OnUpdateProgressBarEventHandler OnUpdateProgressBar;

        /// <summary>
        /// End progress bar interface event.
        /// </summary>
        public event Components.SEUserControl.OnEndProgressBarEventHandler OnEndProgressBar;

        /// <summary>
        /// Notify timeout interface event.
        /// </summary>
        public event Components.SEUserControl.OnNotifyTimeoutEventHandler OnNotifyTimeout;

        /// <summary>
        /// Notify ack not received interface event.
        /// </summary>
        public event Components.SEUserControl.OnNotifyAckNotReceivedEventHandler OnNotifyAckNotReceived;

        /// <summary>
        /// Notify nack interface event.
        /// </summary>
        public event Components.SEUserControl.OnNotifyNackHandler OnNotifyNack;

        #endregion

        #region Events - SEUserControl Implementation

        /// <summary>
        /// Event - start progress bar.
        /// </summary>
        /// <param name="withLockMain">true if main window should be locked, false otherwise.</param>
        /// <param name="withLockTabs">true if tabs should be locked, false otherwise.</param>
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            // An event with no subscribers is null, so raising it without this check would throw
            // NullReferenceException.
            if (OnStartProgressBar != null)
            {
                // Both lock flags are passed on as received. NotifyStart raises this same event
                // itself with main locked and tabs unlocked.
                OnStartProgressBar(withLockMain, withLockTabs);
            }
        }

        /// <summary>
        /// Event - update progress bar.
        /// </summary>
        /// <param name="text">progress bar message to display.</param>
        /// <param name="value">progress bar value to set.</param>
        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            if (OnUpdateProgressBar != null)
            {
                OnUpdateProgressBar(text, value);
            }
        }

        /// <summary>
        /// Event - end progress bar.
        /// </summary>
        /// <param name="withUnLock">true to unlock main window and tabs, false otherwise.</param>
        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            // withUnLock is passed through unchanged. NotifyFinished raises this event itself with
            // true, so a finished test always unlocks the main window and tabs.
            if (OnEndProgressBar != null)
            {
                OnEndProgressBar(withUnLock);
            }
        }

        /// <summary>
        /// Event - Notify timeout.
        /// </summary>
        private void seuc_OnNotifyTimeout()
        {
            // The timeout, missing-ack and nack notifications carry no data. The view only relays
            // that they happened and leaves any message to the subscriber.
            if (OnNotifyTimeout != null)
            {
                OnNotifyTimeout();
            }
        }

        /// <summary>
        /// Event - Notify ack not received.
        /// </summary>
        private void seuc_OnNotifyAckNotReceived()
        {
            if (OnNotifyAckNotReceived != null)
            {
                OnNotifyAckNotReceived();
            }
        }

        /// <summary>
        /// Event - Notify nack received.
        /// </summary>
        private void seuc_OnNotifyNack()
        {
            if (OnNotifyNack != null)
            {
                OnNotifyNack();
            }
        }

        #endregion
    }
}
