/*
 * Declares a two-value packet version enum, where A is 0 and B is 1.
 */
namespace GalroMex.SDP.Packets.Base
{
    public enum PacketVersion
    {
        A,
        B
    }
}
