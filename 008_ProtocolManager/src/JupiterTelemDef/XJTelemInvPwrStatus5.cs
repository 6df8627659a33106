/*
 * Measurement set 5 of the Jupiter power stage: output frequency and power factor per line, the
 * time left to grid monitoring, and the fan state.
 */
namespace JupiterTelemDef
{
    public class XJTelemInvPwrStatus5
    {
        public JupiterGeneral.XFLines Fout = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines PowerFactor = new JupiterGeneral.XFLines();
        public uint RemainingGRMTime;
        public ushort InverterMode;
        public ushort FanStatus;
        public ushort Fan12RefDutyCyc;
        public ushort Fan34RefDutyCyc;
        public float Fan4RPM;
    }
}
