namespace SelvaVio.CommissioningTest.CommTestData
{
    public enum CommissionTestTarget
    {
        GRID_TRIP_TEST_F_MAX_1 = 0,
        GRID_TRIP_TEST_F_MIN_1,
        GRID_TRIP_TEST_V_MAX_1,
        GRID_TRIP_TEST_V_MIN_1,

        GRID_TRIP_TEST_F_MAX_2,
        GRID_TRIP_TEST_F_MIN_2,
        GRID_TRIP_TEST_V_MAX_2,
        GRID_TRIP_TEST_V_MIN_2,
    }
}
