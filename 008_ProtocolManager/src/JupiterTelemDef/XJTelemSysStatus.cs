/*
 * The system status telemetry of a Jupiter (3-phase) inverter manager, field by field as the
 * manager sends it.
 */
namespace JupiterTelemDef
{
    /// <summary>
    /// The header and every per-line XFLines member get their own object at construction, so none
    /// of them is null unless it is reassigned.
    /// </summary>
    public class XJTelemSysStatus
    {
        public TelemGeneral.XTelemHeader Header = new TelemGeneral.XTelemHeader();
        public float Vin;
        public JupiterGeneral.XFLines Vout = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Power = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Freq = new JupiterGeneral.XFLines();
        public float Temp;
        public uint Timer;
        public JupiterGeneral.EInvMngrState InvState;
        public ushort OnOffSwitch;
        /// <summary>
        /// LastErr, InvPwrMode and RelayStat are kept as signed 16-bit numbers rather than enums,
        /// so any value read is stored as it is.
        /// </summary>
        public short LastErr;
        public short InvPwrMode;
        public short RelayStat;
        public ushort Spare;
        /// <summary>
        /// Both fan arrays have four entries, at indexes 0 to 3; FanRatio starts at 0 and FanStatus
        /// at EFAN_Status's value 0.
        /// </summary>
        public float[] FanRatio = new float[4];
        public EFAN_Status[] FanStatus = new EFAN_Status[4];
        public JupiterGeneral.XFLines PowerFactor = new JupiterGeneral.XFLines();
        public float MaxPwr;
        public int LMVGC_Config;
        public int LMVGC_ReactConfig;
        public float QTotal;
        public float Pn;
        public JupiterGeneral.XFLines PowerFactorMeas = new JupiterGeneral.XFLines();
        public float QMeasTotal;
        public JupiterGeneral.XFLines Q = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines QMeas = new JupiterGeneral.XFLines();
        public int LockState;
        public float GroundFaultResistAlpha;
    }
}
