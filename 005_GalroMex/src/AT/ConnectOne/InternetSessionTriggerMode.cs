/*
 * Three trigger modes for an internet session, numbered from zero in order.
 */
namespace GalroMex.AT.ConnectOne {
    public enum InternetSessionTriggerMode {
        DISABLE,
        ENTER_INIT,
        ALWAYS_ONLINE
    }
}
