/*
 * RS232 modem types MANUAL and AUTO; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum RS232_MODEM_TYPE
    {
        MANUAL,
        AUTO,
        COUNT
    }
}
