namespace JupiterTelemDef
{
    public class XJTelemInvMngrStatus
    {
        public float Vin;
        public float VdcP;
        public float VdcM;
        public float VNN;
        public JupiterGeneral.XFLines Vout = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Fout = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Iacdc = new JupiterGeneral.XFLines();
        public float VL1L2;
        public float VL2L3;
        public float VL3L1;
        public float Ircd;
        public float IrcdAc;
        public float IrcdDc;
        public float Vref1V;
        public float Vref2V;
        public float Temp;

        public string ToCSV()
        {
            return this.Vin
            + "," + this.VdcP
            + "," + this.VdcM
            + "," + this.VNN
            + "," + this.Vout.L1
            + "," + this.Vout.L2
            + "," + this.Vout.L3
            + "," + this.Fout.L1
            + "," + this.Fout.L2
            + "," + this.Fout.L3
            + "," + this.Iacdc.L1
            + "," + this.Iacdc.L2
            + "," + this.Iacdc.L3
            + "," + this.VL1L2
            + "," + this.VL2L3
            + "," + this.VL3L1
            + "," + this.Ircd
            + "," + this.IrcdAc
            + "," + this.IrcdDc
            + "," + this.Vref1V
            + "," + this.Vref2V
            + "," + this.Temp;
        }
    }
}
