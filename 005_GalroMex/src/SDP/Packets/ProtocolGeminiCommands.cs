/*
 * Combi command codes, each given explicitly, running consecutively from 2816 to 2845 with no
 * gaps. Because every value is written out, reordering members keeps their codes. A member added
 * without a value takes one more than the member before it, so it could collide with an existing
 * code. Only COUNT relies on that implicit numbering.
 */
namespace GalroMex.SDP.Packets {
    public enum ProtocolGeminiCommands {
        PROT_CMD_COMBI_PAUSE_MONITORING                         = 2816,
        PROT_CMD_COMBI_SET_TIME_STAMP                           = 2817,
        PROT_CMD_COMBI_RCD_CALIBRATION                          = 2818,
        PROT_CMD_COMBI_GET_TELEM                                = 2819,
        PROT_CMD_COMBI_FORCE_TELEM                              = 2820,
        PROT_CMD_COMBI_SWITCHES_CONNECT                         = 2821,
        PROT_CMD_COMBI_SWITCHES_DISCONNECT                      = 2822,
        PROT_CMD_COMBI_SWITCHES_CONNECT_ALL                     = 2823,
        PROT_CMD_COMBI_SWITCHES_DISCONNECT_ALL                  = 2824,
        PROT_CMD_COMBI_RCD_TEST_EXECUTE                         = 2825,
        PROT_CMD_COMBI_RELAYS_TEST_EXECUTE                      = 2826,
        PROT_CMD_COMBI_GET_COMBISTRING_PARAM                    = 2827,
        PROT_CMD_COMBI_SET_COMBISTRING_PARAM                    = 2828,
        PROT_CMD_COMBI_GET_ALL_COMBISTRING_PARAMS               = 2829,
        PROT_CMD_COMBI_GET_ALL_COMBI_PARAMS                     = 2830,
        PROT_CMD_COMBI_READ_MEASUREMENTS                        = 2831,
        PROT_CMD_COMBI_GET_STRING_STATUS                        = 2832,
        PROT_CMD_COMBI_GET_COMBI_STATUS                         = 2833,
        PROT_CMD_COMBI_GET_ACTIVE_STRINGS                       = 2834,
        PROT_CMD_COMBI_FWD_STRING_TELEM                         = 2835,
        PROT_CMD_COMBI_FWD_COMBI_TELEM                          = 2836,
        PROT_CMD_COMBI_GET_UNIFIED_STRING_STATUS                = 2837,
        PROT_CMD_COMBI_GET_UNIFIED_COMBI_STATUS                 = 2838,
        PROT_CMD_COMBI_CHECK_INNER_PROTOCOL                     = 2839,
        PROT_CMD_COMBI_SWITCHES_CONNECT_RELAY                   = 2840,
        PROT_CMD_COMBI_SWITCHES_DISCONNECT_RELAY                = 2841,

        /// <summary>
        /// The four codes from here continue the sequence directly after 2841.
        /// </summary>
        PROT_CMD_COMBI_GET_GEMINI_STRING_IDS                    = 2842,
        PROT_CMD_COMBI_GET_ALL_SWITCHES_STATUS                  = 2843,
        PROT_CMD_COMBI_SET_RCD_TEST_PIN                         = 2844,
        PROT_CMD_COMBI_RELAYS_TEST_CHECK_CONDS                  = 2845,

        /// <summary>
        /// COUNT has no explicit value, so it takes 2846, one past the last command; it is not the
        /// number of commands, which is 30.
        /// </summary>
        COUNT
    }
}
