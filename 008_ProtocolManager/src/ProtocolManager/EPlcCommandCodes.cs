/*
 * The status answers of a PLC command that end it with an error; the values are PlcCodes'
 * responses of the same name.
 */
namespace ProtocolManager
{
    public enum EPlcCommandCodes
    {
        PLC_STATUS_CODE_NACK = (int)PlcCodes.PLC_RESP_NACK,
        PLC_STATUS_CODE_INCORRECT_PASSWORD = (int)PlcCodes.PLC_RESP_INCORRECT_PASSWORD,
    }
}
