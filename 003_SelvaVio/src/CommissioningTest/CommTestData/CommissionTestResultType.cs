/*
 * Outcome of a commissioning test, with PASS fixed at zero.
 */
namespace SelvaVio.CommissioningTest.CommTestData
{
    public enum CommissionTestResultType
    {
        PASS = 0,
        TESTING,
        ERROR,
        FAIL
    }
}
