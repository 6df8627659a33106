/*
 * No commands are defined; COUNT is the only member and equals zero.
 */
namespace GalroMex.SDP.Packets {
    public enum ProtocolConfigToolCommands {
        // none

        COUNT
    }
}
