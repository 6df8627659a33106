/*
 * Starts and stops the worker thread of a BSUF upgrade and passes outcomes to an
 * ISEBSUFUpgradeNotifiable. Action_StartUpgrade stores the communication board, the optional DSP
 * board, the file and the notifier, aborts any previous thread and starts UpgradeThreadFunc on a
 * new background thread. That thread and Action_StopUpgrade share the notifier field: an exception
 * on the thread is reported as a failed finish before the field is cleared, while a stop reports
 * the end and then clears every stored reference. The private Action_Report methods do nothing
 * once the notifier is null.
 */
using System;
using System.Threading;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Status;
using SelvaVio.UpgradeScript;
using BellaZa.Common;
using BellaZa.Exceptions;

namespace SelvaVio.BSUF
{
    /// <summary>
    /// BSUF upgrade for devices.
    /// Receives ISEBSUFUpgradeNotifiable object to report the progress
    /// </summary>
    public class BSufUpgrader
    {
        private const string UPGRADE_SCRIPT_FILE_ENDING = "bsuf";

        private SEPortia _commBoard;
        private SEDSP _dspBoard;
        private Bsuf _bsufFileToUse;
        private int _upgraded;
        /// <summary>
        /// Null when no upgrade was started or after a stop or clear; IsUpgradeRunning also checks
        /// IsAlive, since a finished thread stays referenced here.
        /// </summary>
        private Thread _thBSufUpgrade;

        private ISEBSUFUpgradeNotifiable _upgradableNotifier;

        public int NumberUpgraded
        {
            get { return _upgraded; }
            set { _upgraded = value; }
        }

        #region Thread + events

        public BSufUpgrader()
        {
        }

        /// <summary>
        /// Entry point of the worker thread; exceptions from the upgrade are caught here rather
        /// than escaping the thread.
        /// </summary>
        private void UpgradeThreadFunc()
        {
            try
            {
                StartUpgrade();
            }
            catch (ThreadAbortException)
            {               
                // Aborts are requested by start, stop and ClearUpgradeThread; none is reported as
                // an error, the notifier is only dropped.
                _upgradableNotifier = null;
            }
            catch (Exception ex)
            {
                // The error is reported before the notifier is cleared, otherwise
                // Action_ReportError would find it null and stay silent.
                Action_ReportError(ex);
                _upgradableNotifier = null;
            }
        }

        private void StartUpgrade()
        {         
        }

        /// <summary>
        /// Aborts and forgets the worker thread only; unlike Action_StopUpgrade it keeps the stored
        /// boards, file and notifier and sends no notification.
        /// </summary>
        public void ClearUpgradeThread()
        {
            if (_thBSufUpgrade != null)
            {
                try
                {
                    _thBSufUpgrade.Abort();
                }
                catch (Exception) { }
                _thBSufUpgrade = null;
            }
        }

        private void RunUpgradeLogic(ObneViaDevice commDeviceToUpgrade, Bsuf bsuf, ISEBSUFUpgradeNotifiable notifier)
        {
        }

        /// <summary>
        /// Maps a device type to the board that receives the upgrade: PORTIA to the communication
        /// board, COUNT to no device, and any other type to the DSP board, which may itself be
        /// null.
        /// </summary>
        private ObneViaDevice GetCommDeviceToUpgrade(SEPortia commBoard, SEDSP dspBoard, DeviceType deviceTypeToUpgrade)
        {
            ObneViaDevice deviceToUpgrade = null;

            switch (deviceTypeToUpgrade)
            {
                case DeviceType.PORTIA:
                    deviceToUpgrade = commBoard;
                    break;
                case DeviceType.COUNT:
                    deviceToUpgrade = null;
                    break;
                default:
                    deviceToUpgrade = dspBoard;
                    break;
            }
            return deviceToUpgrade;
        }

        public bool IsUpgradeRunning()
        {
            return _thBSufUpgrade != null && _thBSufUpgrade.IsAlive;
        }
        #endregion

        #region Wrappers for communication

        public void Action_StartUpgrade(SEPortia commBoard, SEDSP dspBoard, Bsuf bsufFile,
                                        ISEBSUFUpgradeNotifiable upgradableNotifier)
        {
            // Only the communication board and the file are required; a null DSP board is stored
            // as given.
            if (commBoard == null)
            {
                throw new SEExceptionUpgradeCommBoardIsNull();
            }
            if (bsufFile == null)
            {
                throw new SEExceptionUpgradeSUSFileIsNull();
            }

            _commBoard = commBoard;
            _dspBoard = dspBoard;
            _bsufFileToUse = bsufFile;
            _upgradableNotifier = upgradableNotifier;

            // A previous thread is aborted before the new one is created, so at most one thread
            // started here is referenced at a time.
            if (_thBSufUpgrade != null)
            {
                try
                {
                    _thBSufUpgrade.Abort();
                }
                catch (Exception)
                {
                }
                finally
                {
                    _thBSufUpgrade = null;
                }
            }
            _thBSufUpgrade = new Thread(UpgradeThreadFunc);
            _thBSufUpgrade.IsBackground = true;
            _thBSufUpgrade.Priority = ThreadPriority.Normal;
            _thBSufUpgrade.Start();
        }

        public void Action_StopUpgrade()
        {
            if (_thBSufUpgrade != null)
            {
                try
                {
                    _thBSufUpgrade.Abort();
                }
                catch (Exception)
                {
                }
                finally
                {
                    _thBSufUpgrade = null;
                }
            }

            // The end is reported while the notifier is still stored, before the fields are
            // cleared below.
            if (_upgradableNotifier != null)
            {
                Action_ReportEndUpgrade();
            }
            _commBoard = null;
            _dspBoard = null;
            _bsufFileToUse = null;
            _upgradableNotifier = null;
        }
        #endregion

        #region Reporting to UI
        private void Action_ReportStartUpgrade()
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyStart();
            }
        }
        private void Action_ReportStatus(string message, object[] paramsForMessage, int progress, bool useDictionary)
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyUpdateState(message, paramsForMessage, progress, useDictionary);
            }
        }

        private void Action_ReportError(Exception e)
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyFinished(false, e);
            }
        }

        private void Action_ReportUpgradeDoneNeedToRefreshVersion()
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyUpgradeDoneNeedToRefreshVersion();
            }
        }

        /// <summary>
        /// Shares NotifyFinished with Action_ReportError but passes a null exception, which is what
        /// separates a stop from a failure.
        /// </summary>
        private void Action_ReportEndUpgrade()
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyFinished(false, null);
            }
        }
        #endregion
    }
}
