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
    }
}
