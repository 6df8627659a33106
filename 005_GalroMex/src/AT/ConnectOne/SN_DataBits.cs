namespace GalroMex.AT.ConnectOne
{
    public enum SN_DataBits
    { // Data-Bits options for SerialNet Device-Serial-Interface Port
        SN_DB_IGNORE = -1,
        SN_DB_7 = 7,		// '7' data-bits
        SN_DB_8 = 8		// '8' data-bits
    };
}
