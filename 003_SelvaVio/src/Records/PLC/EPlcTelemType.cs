/*
 * Telemetry kinds panel, string and cluster; COUNT equals their number.
 */
namespace SelvaVio.Records.PLC
{
    public enum EPlcTelemType
    {
        TELEM_PANEL = 0,
        TELEM_STRING, 
        TELEM_CLUSTER,
        COUNT        
    }
}
