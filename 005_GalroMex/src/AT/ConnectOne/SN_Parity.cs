namespace GalroMex.AT.ConnectOne
{
    public enum SN_Parity
    { // Parity options for SerialNet Device-Serial-Interface Port
        SN_P_IGNORE = -1,
        SN_P_NONE = 0,
        SE_P_EQUAL = 1,
        SE_P_ODD = 2
    };
}
