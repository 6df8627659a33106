/*
 * The system status of a Vega unit, field by field as it answers the status request.
 */
namespace VegaTelemDef
{
    public class XVegaTelemSysStatus
    {
        public TelemGeneral.XTelemHeader Header = new TelemGeneral.XTelemHeader();
        public float Vin;
        public float Power;
        public float Temp;
        public uint Timer;
        public VegaGeneral.EVegaProcessState InvState;
        public ushort OnOffSwitch;
        public VegaGeneral.EVegaEventCodes LastErr;
        public float Current;
    }
}
