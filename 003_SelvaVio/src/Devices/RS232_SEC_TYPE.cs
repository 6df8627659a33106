/*
 * RS232 security types from NONE to WPA2; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum RS232_SEC_TYPE
    {
        NONE,
        WEP64,
        WEP128,
        WPA,
        WPA2,
        COUNT
    }
}
