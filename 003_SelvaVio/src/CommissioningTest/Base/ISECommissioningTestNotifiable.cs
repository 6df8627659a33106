/*
 * Callbacks for a commissioning test. CommissioningTester uses start, progress, finish, log and
 * clear results; its finish calls pass false and a null result, with the exception on error. The
 * result and per-test callbacks carry each inverter DSP's result and per-test progress.
 */
using System;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Devices;

namespace SelvaVio.CommissioningTest.Base
{
    public interface ISECommissioningTestNotifiable
    {
        void NotifyStart();
        void NotifyUpdateState(string text, object[] paramsForMessage, int progress);
        void NotifyFinished(bool byUser, Exception e, CommissionTestResult failedResult);
        void NotifyLog(string message);

        void NotifyCommTestClearResults();
        void NotifyCommTestResult(SEInverterDSP inverterDsp, CommissionTestResult result);

        void NotifyCommTestPerTestStart();
        void NotifyCommTestPerTestUpdate(string text, int progress);
        void NotifyCommTestPerTestFinished();
    }
}
