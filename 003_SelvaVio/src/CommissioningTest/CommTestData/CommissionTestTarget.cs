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

        // The targets above by the limit the program shows for each, in the order the test reports them.
        OVP_276 = GRID_TRIP_TEST_V_MAX_1,
        OVP_288 = GRID_TRIP_TEST_V_MAX_2,
        UVP_184 = GRID_TRIP_TEST_V_MIN_1,
        UVP_196 = GRID_TRIP_TEST_V_MIN_2,
        OFP_1035 = GRID_TRIP_TEST_F_MAX_1,
        OFP_1041 = GRID_TRIP_TEST_F_MAX_2,
        UFP_970 = GRID_TRIP_TEST_F_MIN_1,
        UFP_964 = GRID_TRIP_TEST_F_MIN_2,
        LOW_PS_VOLTAGE_LIMIT = GRID_TRIP_TEST_V_MIN_1,
    }
}
