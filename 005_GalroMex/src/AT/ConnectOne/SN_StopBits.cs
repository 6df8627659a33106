namespace GalroMex.AT.ConnectOne
{
    public enum SN_StopBits
    { // Stop-Bits options for SerialNet Device-Serial-Interface Port
        SN_SB_IGNORE = -1,
        SN_SB_1 = 1,		// '1' bit as Stop-Bit
    };
}
