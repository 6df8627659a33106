/*
 * Streams ZB and RS_485 from zero; COUNT equals their number.
 */
namespace SelvaVio.Devices
{
    public enum STREAM_COMBIS
    {
        ZB=0,
        RS_485,
        COUNT
    }
}
