/*
 * The responses the calls of OpCodes wait for; each is the response of the same job in
 * ProtCodes. DEFAULT_SIZE is the plain acknowledge that simple commands answer with (the
 * answer may still carry data). PANEL is the code under which the board passes records such as
 * panel telemetry on to their receiver.
 */
namespace ProtocolManager
{
    public enum ResponseOpCodes
    {
        DEFAULT_SIZE = (int)ProtCodes.PROT_RESP_ACK,
        READ_CTRL_SAMP_RESP = (int)ProtCodes.PROT_RESP_MERCURY_MEAS,
        MERCURY_RX_TEST_RESP = (int)ProtCodes.PROT_RESP_MERCURY_RX_TEST_RES,
        MERCURY_READ_RAW_SAMPLES_RESP = (int)ProtCodes.PROT_RESP_MERCURY_SAMPLES_DIRECT,
        READ_AVG_SAMPLE_RESP = (int)ProtCodes.PROT_RESP_MERCURY_AVG_SAMPLE,
        MERCURY_GET_TELEM_RESP = (int)ProtCodes.PROT_RESP_MERCURY_GET_TELEM,
        MERCURY_CONTROL_TEST_RESP = (int)ProtCodes.PROT_RESP_MERCURY_CONTROL_TEST,
        RX_TEST_P50_RESP = (int)ProtCodes.PROT_RESP_INVERTER_RX_TEST,
        PANEL = (int)ProtCodes.PROT_CMD_SERVER_POST_DATA,
    }
}
