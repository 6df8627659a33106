/*
 * Assigns numeric codes to record types, grouped by value range.
 */
namespace Records
{
    public enum ERecordType
    {
        PANEL = 0,
        STRING = 1,
        CLUSTER = 2,
        INVERTER_1PHASE = 0x10,
        INVERTER_3PHASE = 0x11,
        COMBI_STRING = 0x12,
        COMBI = 0x13,
        /// <summary>
        /// Decimal 20 and 21 are 0x14 and 0x15, between COMBI and VEGA.
        /// </summary>
        COMBI_STRING_UNIFIED = 20,
        COMBI_UNIFIED = 21,
        VEGA = 0x16,
        VENUS = 0x200,
        POLESTAR = 0x300,
        JUPITER = 0x800
    }
}
