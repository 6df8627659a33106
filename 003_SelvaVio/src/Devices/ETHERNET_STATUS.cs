/*
 * Ethernet link states from INIT at zero; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum ETHERNET_STATUS
    {
        INIT = 0,
        CABLE_DISCONNECTED,
        CONNECTION_FAILED,
        CONNECTION_ESTABLISHED,
        COUNT
    }
}
