/*
 * Offsets in a PLC telemetry frame as the board passes it on: byte 0 holds the length of what
 * follows, and the data (ending in its CRC) starts right after it.
 */
namespace ProtocolManager
{
    public enum EPlcTelemOffsets
    {
        PLC_TELEM_DATA_FIELD = 1,
    }
}
