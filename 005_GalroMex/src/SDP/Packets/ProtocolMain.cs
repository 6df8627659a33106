/*
 * Reserved 32-bit addresses counting down from the all-ones broadcast address, plus address
 * offsets; PLCManager accepts PLC responses only when they are addressed to PROT_CONFTOOL_ADDR.
 */
namespace GalroMex.SDP.Packets
{
    public class ProtocolMain
    {
        // SPECIAL ADDRESSES:
        public const uint PROT_BROADCAST_ADDR = 0xFFFFFFFF;
        public const uint PROT_SERVER_ADDR = 0xFFFFFFFE;
        public const uint PROT_CONFTOOL_ADDR = 0xFFFFFFFD;
        public const uint PROT_SINGLECAST_ADDR = 0xFFFFFFFC;
        public const uint PROT_WEBSERVICE_ADDR = 0xFFFFFFFB;
        public const uint PROT_INVERTER_OFFSET = 0x00800000;
        public const uint PROT_INVERTER_PWR_OFFSET = 0x00C00000;
        public const uint PROT_DISPLAY_BOARD_OFFSET = 0x00100000;
    }
}
