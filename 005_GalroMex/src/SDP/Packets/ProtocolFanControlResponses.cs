namespace GalroMex.SDP.Packets {
    public enum ProtocolFanControlResponses {
        PROT_CMD_FANCONTROL_RES = 5760, // can support up to 255 commands

        COUNT
    }
}
