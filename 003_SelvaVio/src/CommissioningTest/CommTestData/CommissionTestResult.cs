using System;

namespace SelvaVio.CommissioningTest.CommTestData
{
    /// <summary>
    /// Record for a result test
    /// </summary>
    public class CommissionTestResult
    {
        private float _paramValue = 0.0f;
        private float _value = 0.0f;
        private uint _tripTime = uint.MaxValue; // in millisec
        private float _rangeMin = 0.0f, _rangeMax = 0.0f;
        private CommissionTestResultType _result = CommissionTestResultType.TESTING;
        private CommissionTestTarget _targetParamTested = CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1;
        private CommissionTestTarget _targetParamDisplayed = CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1;
        private DateTime _timeTestPerformed = DateTime.Now;
        private string _units = "";

        /// <summary>
        /// Value associated to the parameter tested.
        /// </summary>
        public float ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }

        /// <summary>
        /// Calculated value when the parameter has tripped
        /// </summary>
        public float ValueTripped
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Time that it took for the parameter to trip (milliseconds)
        /// </summary>
        public uint TripTime
        {
            get { return _tripTime; }
            set { _tripTime = value; }
        }

        /// <summary>
        /// Result (Pass, Fail) of test on Calculated Value.
        /// </summary>
        public CommissionTestResultType Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Parameter tested that was tripped
        /// </summary>
        public CommissionTestTarget TargetParameterTested
        {
            get { return _targetParamTested; }
            set { _targetParamTested = value; }
        }
        /// <summary>
        /// Parameter that is be displayed
        /// </summary>
        public CommissionTestTarget TargetParameterDisplayed
        {
            get { return _targetParamDisplayed; }
            set { _targetParamDisplayed = value; }
        }

        /// <summary>
        /// Time that the test was performed
        /// </summary>
        public DateTime TimeTestPerformed
        {
            get { return _timeTestPerformed; }
            set { _timeTestPerformed = value; }
        }

        /// <summary>
        /// Minimum range for Calculated Value allowable.
        /// </summary>
        public float RangeMin
        {
            get { return _rangeMin; }
            set { _rangeMin = value; }
        }

        /// <summary>
        /// Maximum range for Calculated Value allowable.
        /// </summary>
        public float RangeMax
        {
            get { return _rangeMax; }
            set { _rangeMax = value; }
        }

        /// <summary>
        /// Units for Calculated Value and range test results.
        /// </summary>
        public string Units
        {
            get { return _units; }
            set { _units = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public CommissionTestResult()
        {
        }

        /// <summary>
        /// Constructor with params
        /// </summary>
        /// <param name="value"></param>
        /// <param name="tripTime"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="units"></param>
        public CommissionTestResult(float value, uint tripTime, float min, float max, string units)
        {
            _value = value;
            _tripTime = tripTime;
            _rangeMin = min;
            _rangeMax = max;
            _units = units;
        }

        /// <summary>
        /// Constructor with params
        /// </summary>
        /// <param name="value"></param>
        /// <param name="tripTime"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="units"></param>
        /// <param name="paramValue"></param>
        /// <param name="result"></param>
        /// <param name="targetTested"></param>
        /// <param name="targetDisplayed"></param>
        /// <param name="time"></param>
        public CommissionTestResult(float value, uint tripTime, float min, float max, string units, float paramValue, 
            CommissionTestResultType result, CommissionTestTarget targetTested, CommissionTestTarget targetDisplayed, DateTime time)
            : this(value, tripTime, min, max, units)
        {
            _paramValue = paramValue;
            _result = result;
            _targetParamTested = targetTested;
            _targetParamDisplayed = targetDisplayed;
            _timeTestPerformed = time;
        }
    }
}
