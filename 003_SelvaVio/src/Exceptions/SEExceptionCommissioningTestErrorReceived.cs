/*
 * Commissioning test exception that carries the CommissionTestResult given to its constructor, so
 * a handler can read the failing result from Result; the setter can replace it later.
 */
using SelvaVio.CommissioningTest.CommTestData;

namespace SelvaVio.Exceptions
{
    public class SEExceptionCommissioningTestErrorReceived : SEExceptionCommissioningTest
    {
        CommissionTestResult _result;

        public CommissionTestResult Result
        {
            get { return _result; }
            set { _result = value; }
        }
       
        public SEExceptionCommissioningTestErrorReceived(CommissionTestResult result)
            : base()
        {
            _result = result;
        }
    }
}
