/*
 * Streams ZB, RS_232 and RS_485 from zero; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum STREAM_POLESTARS
    {
        ZB = 0,
        RS_232,
        RS_485,
        COUNT
    }
}
