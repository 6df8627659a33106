namespace GalroMex.AT.ConnectOne
{
    public enum SN_Flow
    { // Flow-Control options for SerialNet Device-Serial-Interface Port
        SN_F_IGNORE = -1,
        SN_F_NONE = 0,		// no flow-control
        SN_F_ACTIVE = 1		// supports Hardware flow-control using CTS/RTS signals of UART
    };
}
