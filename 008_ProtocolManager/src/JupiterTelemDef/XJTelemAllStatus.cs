/*
 * The "all status" telemetry of a Jupiter inverter: the manager's measurements and energy count
 * followed by the five measurement sets of the power stage.
 */
namespace JupiterTelemDef
{
    public class XJTelemAllStatus
    {
        public TelemGeneral.XTelemHeader Header = new TelemGeneral.XTelemHeader();
        public XJTelemInvMngrStatus InvMngrStat = new XJTelemInvMngrStatus();
        public XJTelemInvMngrAccStatus InvMngrAccStatus = new XJTelemInvMngrAccStatus();
        public XJTelemAllTelemInvPwrStatus1 InvPwrStat1 = new XJTelemAllTelemInvPwrStatus1();
        public XJTelemInvPwrStatus2 InvPwrStat2 = new XJTelemInvPwrStatus2();
        public XJTelemInvPwrStatus3 InvPwrStat3 = new XJTelemInvPwrStatus3();
        public XJTelemInvPwrStatus4 InvPwrStat4 = new XJTelemInvPwrStatus4();
        public XJTelemInvPwrStatus5 InvPwrStat5 = new XJTelemInvPwrStatus5();
    }
}
