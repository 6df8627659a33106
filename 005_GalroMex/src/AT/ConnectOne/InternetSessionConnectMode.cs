namespace GalroMex.AT.ConnectOne {
    public enum InternetSessionConnectMode {
        ONLINE, // set internet trigger to accomplish this
        ONLINE_AND_REGISTER   // used for embedded applications running on iChip that have client or server features
    }
}
