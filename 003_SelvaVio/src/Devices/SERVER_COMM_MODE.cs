/*
 * Server communication modes MASTER_SLAVE and P2P; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum SERVER_COMM_MODE
    {
        MASTER_SLAVE = 0,
        P2P,
        COUNT
    }
}
