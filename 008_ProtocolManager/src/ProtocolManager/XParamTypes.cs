/*
 * The type codes a device gives with each parameter value, under the names the parameter calls
 * use; the values are XParamInfo's TYPE_ codes.
 */
namespace ProtocolManager
{
    public enum XParamTypes
    {
        INT = XProtocol.XParamInfo.TYPE_UINT,
        FLOAT = XProtocol.XParamInfo.TYPE_FLOAT,
        SIGNED_INT = XProtocol.XParamInfo.TYPE_INT,
        STRING = XProtocol.XParamInfo.TYPE_STR,
    }
}
