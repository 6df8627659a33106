/*
 * Display board commands: LCD write is 5888, LED set is 5889, and COUNT is 5890.
 */
namespace GalroMex.SDP.Packets {
    public enum ProtocolDisplayBoardCommands {
        PROT_CMD_DISPLAY_BOARD_LCD_WRITE = 5888, // reserve next 255 packets
        PROT_CMD_DISPLAY_BOARD_LED_SET,

        COUNT
    }
}
