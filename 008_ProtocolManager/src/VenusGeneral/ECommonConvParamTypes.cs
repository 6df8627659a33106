/*
 * The type codes of converter (combiner string) parameters: plain unsigned, float bits, or a
 * signed scaled value; the same codes as XParamTypes.
 */
namespace VenusGeneral
{
    public enum ECommonConvParamTypes
    {
        PARAM_INT = (int)ProtocolManager.XParamTypes.INT,
        PARAM_FLOAT = (int)ProtocolManager.XParamTypes.FLOAT,
        PARAM_SCALED = (int)ProtocolManager.XParamTypes.SIGNED_INT,
    }
}
