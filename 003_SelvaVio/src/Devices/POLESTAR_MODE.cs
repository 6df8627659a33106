namespace SelvaVio.Devices
{
    public enum POLESTAR_MODE
    {
        UNKNOWN = -1,
        VENUS,      // ST
        JUPITER,    // STI  // Three PH inverter
        VEGA,       // 3 Ph inverter
        SEHUB,      // Expected RS485, no inverter, dataHub - button board
        GEMINI,     // 3 Ph inverter

        // Mode of a comm board that was not read yet.
        UNCHECKED = -2,
        UNAVAILABLE = UNKNOWN,
        // The modes above under the names the program's products use.
        SINGLE_PHASE = VENUS,
        Default_Mode = VENUS,
        MULTI_PHASE = JUPITER,
        LARGE_3_PHASE = JUPITER,
        OPTIMIZER = VEGA,
        POLESTAR_MODE_VEGA = VEGA,
        POWER_MANAGER = VEGA,
        CCGHUB3PH = SEHUB,
        ACTIVE = SEHUB,
        COMM_BOARD = SEHUB,
        POLESTAR_HCM = GEMINI,
        CABINET = GEMINI,
        M_4_CELLS = GEMINI,
        LARGE_1_PHASE = 5,
        STAND_ALONE,
        SLAVE,
        TEST,
    }
}
