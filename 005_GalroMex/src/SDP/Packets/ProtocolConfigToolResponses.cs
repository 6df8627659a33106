namespace GalroMex.SDP.Packets {
    public enum ProtocolConfigToolResponses {
        PROT_RESP_CONFTOOL_PLC_DATA = 1664, // reserve the next 255 responses

        COUNT
    }
}
