/*
 * Measurement set 4 of the Jupiter power stage: residual current, temperatures, ground fault
 * resistance, reference voltages, fan speeds and the phase status bits.
 */
namespace JupiterTelemDef
{
    public class XJTelemInvPwrStatus4
    {
        public float Ircd;
        public float HeatSinkTemp;
        public float ReservedTemp;
        public float GroundFaultResist;
        public float Vref1V;
        public float Vref1_5V;
        public float Vref2V;
        public float Fan1RPM;
        public float Fan2RPM;
        public float Fan3RPM;
        public XJPhaseStatus PhaseStat = new XJPhaseStatus();
        public ushort InverterMode;
    }
}
