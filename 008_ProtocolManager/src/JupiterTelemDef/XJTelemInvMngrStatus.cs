/*
 * Holds one inverter-manager status sample and flattens it into a 22-value comma-separated line
 * through ToCSV. Every value is routed through the Inv helper, so all columns share
 * invariant-culture formatting. Column order is the order in ToCSV, with each XFLines field
 * expanded as L1, L2, L3.
 */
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
            return Inv(this.Vin)
            + "," + Inv(this.VdcP)
            + "," + Inv(this.VdcM)
            + "," + Inv(this.VNN)
            + "," + Inv(this.Vout.L1)
            + "," + Inv(this.Vout.L2)
            + "," + Inv(this.Vout.L3)
            + "," + Inv(this.Fout.L1)
            + "," + Inv(this.Fout.L2)
            + "," + Inv(this.Fout.L3)
            + "," + Inv(this.Iacdc.L1)
            + "," + Inv(this.Iacdc.L2)
            + "," + Inv(this.Iacdc.L3)
            + "," + Inv(this.VL1L2)
            + "," + Inv(this.VL2L3)
            + "," + Inv(this.VL3L1)
            + "," + Inv(this.Ircd)
            + "," + Inv(this.IrcdAc)
            + "," + Inv(this.IrcdDc)
            + "," + Inv(this.Vref1V)
            + "," + Inv(this.Vref2V)
            + "," + Inv(this.Temp);
        }

        /// <summary>
        /// Boxes its argument and formats it with Convert.ToString under the invariant culture, so
        /// 49.95 always renders as "49.95" whatever the machine's regional settings are.
        /// </summary>
        private static string Inv(object value)
        {
            return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
