/*
 * Fan PWM control commands with consecutive codes 5632 through 5635 and no COUNT member.
 */
namespace GalroMex.SDP.Packets {
    public enum ProtocolFanControlCommands {
        PROT_CMD_FANCONTROL_SET_PWM = 5632,
        PROT_CMD_FANCONTROL_GET_PWM,
        PROT_CMD_FANCONTROL_GET_ALL_PWM,
        PROT_CMD_FANCONTROL_SHUT_ALL_PWM
    }
}
