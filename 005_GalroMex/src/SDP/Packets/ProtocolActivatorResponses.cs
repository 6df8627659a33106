namespace GalroMex.SDP.Packets {
    public enum ProtocolActivatorResponses {
        // none at the moment

        COUNT
    }
}
