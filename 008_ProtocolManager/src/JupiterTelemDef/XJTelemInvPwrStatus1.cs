/*
 * Adds the three Vc lines to the inverter power-status sample, giving thirteen comma-separated
 * values built by one invariant-culture string.Format call.
 */
namespace JupiterTelemDef
{
    public class XJTelemInvPwrStatus1
    {
        public float VdcP;
        public float VdcM;
        public JupiterGeneral.XFLines VRms = new JupiterGeneral.XFLines();
        public float VL1L2;
        public float VL2L3;
        public float VL3L1;
        public JupiterGeneral.XFLines Vc = new JupiterGeneral.XFLines();
        public ushort InverterMode;
        public ushort Reserved;

        public string ToCSV()
        {
            // Placeholders {0} to {12} pair with the thirteen arguments by position; a new field
            // needs both a placeholder and an argument, else its column is dropped or Format
            // throws.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
            this.VdcP
            , this.VdcM
            , this.VRms.L1
            , this.VRms.L2
            , this.VRms.L3
            , this.VL1L2
            , this.VL2L3
            , this.VL3L1
            , this.Vc.L1
            , this.Vc.L2
            , this.Vc.L3
            , this.InverterMode
            , this.Reserved);
        }
    }
}
