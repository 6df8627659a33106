/*
 * Test helper: takes the progress reports of an upgrade, a board replacement and a commissioning
 * test, and keeps the error each one ends with.
 */
using System;
using SelvaVio.BoardReplacement.Base;
using SelvaVio.CommissioningTest.Base;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Devices;
using SelvaVio.UpgradeScript;

namespace ConfigurationTool.Tests.SelvaVioTests
{
    /// <summary>
    /// Serves as the notification sink for all three job kinds at once. Only the three calls that
    /// carry an exception store anything; every progress, log and result call does nothing.
    /// </summary>
    internal sealed class JobNotifier : IMimeTroNotifiable, ISEReplacerNotifiable, ISECommissioningTestNotifiable
    {
        /// <summary>
        /// Holds the first non-null exception reported, and stays null while none has been. It is
        /// written with no locking.
        /// </summary>
        public Exception Error;

        /// <summary>
        /// The ?? keeps the earliest error: if a data copy ends with exception A and the job then
        /// finishes with B, Error stays A. A later null never clears a stored error.
        /// </summary>
        public void NotifyFinished(bool byUser, Exception e) { Error = Error ?? e; }
        public void NotifyFinished(bool byUser, Exception e, CommissionTestResult failedResult) { Error = Error ?? e; }
        public void NotifyEndDataCopy(Exception e) { Error = Error ?? e; }

        /// <summary>
        /// The remaining members only satisfy the interfaces. The two NotifyUpdateState overloads
        /// differ only by the useDictionary flag.
        /// </summary>
        public void NotifyStart() { }
        public void NotifyUpdateState(string text, object[] paramsForMessage, int progress, bool useDictionary) { }
        public void NotifyUpgradeDoneNeedToRefreshVersion() { }
        public void NotifyStartDataCopy() { }
        public void NotifyUpdateDataCopyState(string text, object[] paramsForMessage, int progress, bool useDictionary) { }
        public void NotifyUpdateState(string text, object[] paramsForMessage, int progress) { }
        public void NotifyFinished() { }
        public void NotifyLog(string message) { }
        public void NotifyPortiaIDChanged(uint newId) { }
        public void NotifyStartParams() { }
        public void NotifyUpdateStateParams(string text, object[] paramsForMessage, int progress) { }
        public void NotifyFinishedParams() { }
        public void NotifyStartEnergy() { }
        public void NotifyUpdateStateEnergy(string text, object[] paramsForMessage, int progress) { }
        public void NotifyFinishedEnergy() { }
        public void NotifyCommTestClearResults() { }
        public void NotifyCommTestResult(SEInverterDSP inverterDsp, CommissionTestResult result) { }
        public void NotifyCommTestPerTestStart() { }
        public void NotifyCommTestPerTestUpdate(string text, int progress) { }
        public void NotifyCommTestPerTestFinished() { }
    }
}
