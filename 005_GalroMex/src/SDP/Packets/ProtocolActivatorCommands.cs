/*
 * Activator command codes start at 5376 and count up by one, so COUNT is 5383.
 */
namespace GalroMex.SDP.Packets {

    /// <summary>
    ///   Describes platform generation activator commands
    /// </summary>
    public enum ProtocolActivatorCommands {
        // activator commands
        PROT_CMD_ACTIVATOR_ACTIVATE = 5376,
        PROT_CMD_ACTIVATOR_GET_ADC_SAMPLES,
        PROT_CMD_ACTIVATOR_SET_VO_RANGE,
        PROT_CMD_ACTIVATOR_GET_AVG_SAMPLES,
        PROT_CMD_ACTIVATOR_TX_TEST,
        PROT_CMD_ACTIVATOR_LCD_TEST,
        PROT_CMD_ACTIVATOR_BUTTONS_TEST,

        /// <summary>
        /// COUNT is a code value, not the number of commands.
        /// </summary>
        COUNT
    }
}
