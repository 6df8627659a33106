namespace JupiterTelemDef
{
    public class XJTelemAllTelemInvPwrStatus1
    {
        public float VdcP;
        public float VdcM;
        public JupiterGeneral.XFLines VRms = new JupiterGeneral.XFLines();
        public float VL1L2;
        public float VL2L3;
        public float VL3L1;
        public ushort InverterMode;
        public ushort Reserved;

        public string ToCSV()
        {
            return this.VdcP
            + "," + this.VdcM
            + "," + this.VRms.L1
            + "," + this.VRms.L2
            + "," + this.VRms.L3
            + "," + this.VL1L2
            + "," + this.VL2L3
            + "," + this.VL3L1
            + "," + this.InverterMode
            + "," + this.Reserved;
        }
    }
}
