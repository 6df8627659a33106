/*
 * The versions a combiner gives at the head of its telemetry; XProtocol reads the combiner
 * telemetry layout for each of them.
 */
namespace CombiTelemDefs
{
    public enum EInvComConts
    {
        CONF_VER_CTT10 = 1,
        MONITORING_TELEM_VER_MMTT10 = 2,
        MONITORING_TELEM_VER_MMTT10C = 3,
        MONITORING_TELEM_VER_MMTT10WH = 4,
        MONITORING_TELEM_VER_MMTT10HQ = 5,
    }
}
