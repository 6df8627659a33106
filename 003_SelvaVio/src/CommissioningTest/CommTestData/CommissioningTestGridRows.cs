/*
 * Rows of the commissioning test grid; Count equals eight.
 */
namespace SelvaVio.CommissioningTest.CommTestData
{
    public enum CommissioningTestGridRows
    {
        OV1 = 0,
        OV2,
        UV1,
        UV2,
        OF1,
        OF2,
        UF1,
        UF2,
        Count
    };
}
