/*
 * Runs a commissioning test on an inverter DSP in a background thread and reports its course to an
 * attached notifier. A second background thread polls the DSP's operating data every 250 ms into
 * LastProductionStatus. Action_StartCommissioningTest aborts any earlier test, clears the last
 * result, attaches the notifier and starts CommTestThreadFunc, which runs HandleCommissioningTest.
 * That method stops polling while PerformCommissioningTest runs and restarts it afterwards. The
 * notifier, DSP and last result are fields shared by the caller and both threads. InverterDSP must
 * be set before a start, or the test ends at once with an error.
 */
using System;
using System.Threading;
using SelvaVio.CommissioningTest.Base;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Devices;

namespace SelvaVio.CommissioningTest
{
    public class CommissioningTester
    {
        /// <summary>
        /// Pause in milliseconds between two polls of the DSP's operating data.
        /// </summary>
        private const int COMMISSIONING_TEST_UPDATE_STATUS_THREAD_SLEEP = 250;

        private string _commTestFilesDirectory = "";

        private ISECommissioningTestNotifiable _commissioningTestNotifier = null;
        private bool _withLogging = false;

        private Thread _thCommTest = null;
        private Thread _thCommStatusUpdate = null;

        private CommissioningTestResultData _lastResultData = null;
        private SEInverterDSP _invDSP = null;
        private bool _shouldUpdateCommStatusBeActive = false;


        /// <summary>
        /// Empty until AttachFileDirectory is called, and null after DetachFileDirectory.
        /// </summary>
        public string CommissioningTestFilesDirectory
        {
            get { return _commTestFilesDirectory; }
        }

        public bool WithLogging
        {
            get { return _withLogging; }
            set { _withLogging = value; }
        }

        public CommissioningTestResultData LastResultData
        {
            get { return _lastResultData; }
            set { _lastResultData = value; }
        }
        public SEInverterDSP InverterDSP
        {
            get { return _invDSP; }
            set { _invDSP = value; }
        }

        #region Thread

        public CommissioningTester()
        {
        }

        private void CommTestThreadFunc()
        {
            ISECommissioningTestNotifiable threadNotifier = _commissioningTestNotifier;

            // Without a DSP, the error is reported as a finish carrying the exception, and no
            // start or progress is ever sent.
            if (_invDSP == null)
            {
                Action_ReportStatusCommissioningTestError(new Exception("msgCommTestErrorNoDSPBoard"));
                DetachNotifier();
                return;
            }

            try
            {
                _lastResultData = null;
                HandleCommissioningTest(_invDSP, _commissioningTestNotifier);
            }
            catch (ThreadAbortException)
            {
                // Compares against the notifier captured at thread start. If a newer start has
                // already attached another notifier, this aborted thread leaves it in place.
                if (_commissioningTestNotifier == threadNotifier)
                {
                    DetachNotifier();
                }
            }
            catch (Exception e)
            {
                // Polling may have been stopped inside HandleCommissioningTest when
                // PerformCommissioningTest threw. It is restarted here before the error is
                // reported as a finish.
                StartCommUpdateStatus();
                Action_ReportStatusCommissioningTestError(e);
                DetachNotifier();
            }
        }

        /// <summary>
        /// Reports start and progress at 0 and 20, then hands the notifier and the 20 to 80
        /// progress range to PerformCommissioningTest. Afterwards it reports 100, ends and detaches
        /// the notifier. Any exception propagates to CommTestThreadFunc.
        /// </summary>
        private void HandleCommissioningTest(SEInverterDSP inverterDsp, ISECommissioningTestNotifiable commTestNotifier)
        {
            Action_ReportStartCommissioningTest();

            Action_ReportLog("*** Starting procedure - Commissioning Test ***");

            Action_ReportStatusCommissioningTest("msgCommTestStatusValidityCheck", null, 0);

            if (inverterDsp == null)
            {
                throw new Exception("msgCommTestErrorNoDSPBoard");
            }

            Action_ReportStatusCommissioningTest("msgCommTestStatusStartingCommTestMachine",null, 20);

            // Polling is stopped for the duration of the test and resumes only if
            // PerformCommissioningTest returns normally.
            StopCommUpdateStatus();
            _lastResultData = inverterDsp.PerformCommissioningTest(commTestNotifier, "msgCommTestStatusStartingCommTestMachine", 20, 80);
            StartCommUpdateStatus();

            Action_ReportStatusCommissioningTest("msgCommTestStatusCommTestMachineDone", null, 100);

            Action_ReportLog("*** Finished procedure - Commissioning Test ***");

            Action_ReportEndCommissioningTest();

            DetachNotifier();
        }

        /// <summary>
        /// Aborts and forgets the test thread; exceptions from Abort are swallowed. It does not
        /// notify anyone and leaves the notifier and the polling thread untouched.
        /// </summary>
        public void ClearCommTestThread()
        {
            if (_thCommTest != null)
            {
                try
                {
                    _thCommTest.Abort();
                }
                catch (Exception)
                {
                }

                _thCommTest = null;
            }
        }

        #endregion Thread

        #region Notifier

        private void AttachNotifier(ISECommissioningTestNotifiable commTestNotifier)
        {
            _commissioningTestNotifier = commTestNotifier;
        }

        private void DetachNotifier()
        {
            _commissioningTestNotifier = null;
        }

        #endregion Notifier

        #region Files

        public void AttachFileDirectory(string commTestFilesDirectory)
        {
            _commTestFilesDirectory = commTestFilesDirectory;
        }
        public void DetachFileDirectory()
        {
            _commTestFilesDirectory = null;
        }

        #endregion Files

        #region ActionsUI

        /// <summary>
        /// True only while a test thread exists and is alive. It is false once the thread has
        /// finished, been stopped or been cleared.
        /// </summary>
        public bool IsCommTestRunning()
        {
            return ((_thCommTest != null) && (_thCommTest.IsAlive));
        }

        public void Action_StartCommissioningTest(ISECommissioningTestNotifiable commTestNotifier)
        {
            // The earlier test is aborted before the new notifier is attached. Because its abort
            // handler compares notifiers, it cannot detach the new one.
            if (_thCommTest != null)
            {
                try
                {
                    _thCommTest.Abort();
                }
                catch (Exception)
                {
                }
                finally
                {
                    _thCommTest = null;
                }
            }

            _lastResultData = null;
            AttachNotifier(commTestNotifier);

            _thCommTest = new Thread(new ThreadStart(CommTestThreadFunc));

            // Background thread, so it does not keep the process alive on exit.
            _thCommTest.IsBackground = true;
            _thCommTest.Priority = ThreadPriority.Normal;
            _thCommTest.Start();
        }
       
        /// <summary>
        /// Aborts the test and restarts polling. It then tells the notifier to clear results,
        /// detaches it and drops the last result.
        /// </summary>
        public void Action_StopCommissioningTest()
        {
            if (_thCommTest != null)
            {
                try
                {
                    _thCommTest.Abort();
                }
                catch (Exception)
                {
                }
                finally
                {
                    _thCommTest = null;
                }
            }

            // An aborted test may have stopped polling inside HandleCommissioningTest, so polling
            // is started again unconditionally.
            StartCommUpdateStatus();

            if (_commissioningTestNotifier != null)
            {
                // The caller reports the end by the user itself, so no finish is sent from here.
                _commissioningTestNotifier.NotifyCommTestClearResults();
                DetachNotifier();
            }

            _lastResultData = null;
        }

        /// <summary>
        /// This and the following report helpers do nothing when no notifier is attached.
        /// </summary>
        private void Action_ReportStartCommissioningTest()
        {
            if (_commissioningTestNotifier != null)
            {
                _commissioningTestNotifier.NotifyStart();
            }
        }


        private void Action_ReportStatusCommissioningTest(string message, object[] paramsForMessage, int progress)
        {
            if (_commissioningTestNotifier != null)
            {
                _commissioningTestNotifier.NotifyUpdateState(message, paramsForMessage, progress);
            }
        }

        private void Action_ReportStatusCommissioningTestError(Exception e)
        {
            if (_commissioningTestNotifier != null)
            {
                // An error ends the test through NotifyFinished with the exception; a normal end
                // passes null instead.
                _commissioningTestNotifier.NotifyFinished(false, e, null);
            }
        }
        private void Action_ReportEndCommissioningTest()
        {
            if (_commissioningTestNotifier != null)
            {
                _commissioningTestNotifier.NotifyFinished(false, null, null);
            }
        }

        private void Action_ReportLog(string message)
        {
            // Log lines go out only when WithLogging is set and a notifier is attached.
            if (_commissioningTestNotifier != null && _withLogging)
            {
                _commissioningTestNotifier.NotifyLog(message);
            }
        }

        #endregion ActionsUI

        #region ActionsDevice

        /// <summary>
        /// Replaces any polling thread with a new one. The flag is set before Start so the new loop
        /// sees it as true.
        /// </summary>
        public void StartCommUpdateStatus()
        {
            if (_thCommStatusUpdate != null)
            {
                try
                {
                    _thCommStatusUpdate.Abort();
                }
                catch (Exception)
                {
                }

                _thCommStatusUpdate = null;
            }

            _shouldUpdateCommStatusBeActive = true;

            _thCommStatusUpdate = new Thread(new ThreadStart(UpdateCommStatusThreadFunc));

            _thCommStatusUpdate.IsBackground = true;
            _thCommStatusUpdate.Priority = ThreadPriority.Normal;
            _thCommStatusUpdate.Start();
        }

        /// <summary>
        /// Clears the flag first so the loop would end on its own, then aborts the thread anyway.
        /// </summary>
        public void StopCommUpdateStatus()
        {
            _shouldUpdateCommStatusBeActive = false;

            if (_thCommStatusUpdate != null)
            {
                try
                {
                    _thCommStatusUpdate.Abort();
                }
                catch (Exception)
                {
                }

                _thCommStatusUpdate = null;
            }
        }

        private void UpdateCommStatusThreadFunc()
        {
            // With no DSP set, polling ends immediately, so assign InverterDSP before starting it.
            if (_invDSP == null)
            {
                return;
            }

            while (_shouldUpdateCommStatusBeActive)
            {
                try
                {
                    // Read failures are ignored, and polling continues after the next pause.
                    _invDSP.LastProductionStatus = _invDSP.GetDspOperatingData();
                }
                catch (Exception)
                {
                }

                try
                {
                    Thread.Sleep(COMMISSIONING_TEST_UPDATE_STATUS_THREAD_SLEEP);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion ActionsDevice
    }
}
