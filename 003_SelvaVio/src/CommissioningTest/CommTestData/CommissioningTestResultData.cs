/*
 * Holds commissioning test results per target along with the time the test ended successfully.
 */
using System;
using System.Collections.Generic;

namespace SelvaVio.CommissioningTest.CommTestData
{
    public class CommissioningTestResultData
    {
        /// <summary>
        /// January 1 of year 1 at midnight equals DateTime.MinValue, the same as an unset DateTime.
        /// </summary>
        private DateTime _testEndSuccessTime = new DateTime(1, 1, 1, 0, 0, 0);
        Dictionary<CommissionTestTarget, CommissionTestResult> _results;

        public Dictionary<CommissionTestTarget, CommissionTestResult> Results
        {
            get { return _results; }
            set { _results = value; }
        }

        public DateTime TestEndSuccessTime
        {
            get { return _testEndSuccessTime; }
            set { _testEndSuccessTime = value; }
        }
    }
}
