/*
 * A system event of a Jupiter inverter: when it happened, which event, its type, five parameters,
 * and the name the protocol code builds for it.
 */
namespace JupiterTelemDef
{
    public class XJTelemSysEvent
    {
        public TelemGeneral.XTelemHeader Header = new TelemGeneral.XTelemHeader();
        public uint TimeStamp;
        public JupiterGeneral.EventAndErros.EInvSysEventAndErrors EventId;
        public JupiterGeneral.EventAndErros.EEventType EventType;
        public float[] Param = new float[5];
        public string EventName;
    }
}
