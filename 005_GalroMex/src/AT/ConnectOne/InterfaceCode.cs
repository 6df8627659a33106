namespace GalroMex.AT.ConnectOne {
    public enum InterfaceCode {
        S = 0,      // serial interface
        L = 1,      // listening interface
        D = 2       // data phase - socket
    }
}
