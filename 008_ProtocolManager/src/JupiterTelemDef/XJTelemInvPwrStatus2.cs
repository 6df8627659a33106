namespace JupiterTelemDef
{
    public class XJTelemInvPwrStatus2
    {
        public JupiterGeneral.XFLines IgAprnt = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines IgActv = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Iacdc = new JupiterGeneral.XFLines();
        public ushort InverterMode;
        public ushort Reserved;

        public string ToCSV()
        {
            return this.IgAprnt.L1
            + "," + this.IgAprnt.L2
            + "," + this.IgAprnt.L3
            + "," + this.IgActv.L1
            + "," + this.IgActv.L2
            + "," + this.IgActv.L3
            + "," + this.Iacdc.L1
            + "," + this.Iacdc.L2
            + "," + this.Iacdc.L3
            + "," + this.InverterMode
            + "," + this.Reserved;
        }
    }
}
