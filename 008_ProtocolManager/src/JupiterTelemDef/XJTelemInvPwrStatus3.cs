namespace JupiterTelemDef
{
    public class XJTelemInvPwrStatus3
    {
        public JupiterGeneral.XFLines S = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines P = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Q = new JupiterGeneral.XFLines();
        public ushort InverterMode;
        public ushort Reserved;

        public string ToCSV()
        {
            return this.S.L1
            + "," + this.S.L2
            + "," + this.S.L3
            + "," + this.P.L1
            + "," + this.P.L2
            + "," + this.P.L3
            + "," + this.Q.L1
            + "," + this.Q.L2
            + "," + this.Q.L3
            + "," + this.InverterMode
            + "," + this.Reserved;
        }
    }
}
