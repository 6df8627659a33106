/*
 * Server streams ZB, RS_232, RS_485 and TCP; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum STREAM_SERVER
    {
        ZB = 0,
        RS_232,
        RS_485,
        TCP,
        COUNT
    }
}
