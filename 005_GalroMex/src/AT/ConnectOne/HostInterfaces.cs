/*
 * Host interface codes with explicit values; ERROR is -1 and AUTO is zero.
 */
namespace GalroMex.AT.ConnectOne {
    public enum HostInterfaces {
        ERROR   = -1,
        AUTO    = 0,
        USART0  = 1,
        USART1  = 2,
        USART2  = 3,
        USB_DEVICE = 4,
        USB_HOST   = 5,
        CHECK   = 6
    }
}
