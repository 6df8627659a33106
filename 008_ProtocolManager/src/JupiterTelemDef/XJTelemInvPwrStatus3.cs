/*
 * Holds the S, P and Q readings for lines L1 to L3 together with the inverter mode; ToCSV flattens
 * them into eleven comma-separated values, the nine line readings followed by mode and reserved.
 */
using System;
using System.Globalization;

namespace JupiterTelemDef
{
    public class XJTelemInvPwrStatus3
    {
        /// <summary>
        /// The three XFLines objects are created with the instance so ToCSV can read them straight
        /// away.
        /// </summary>
        public JupiterGeneral.XFLines S = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines P = new JupiterGeneral.XFLines();
        public JupiterGeneral.XFLines Q = new JupiterGeneral.XFLines();
        public ushort InverterMode;
        public ushort Reserved;

        public string ToCSV()
        {
            // Invariant culture keeps the decimal separator a dot, so the comma stays the only
            // field delimiter.
            return Convert.ToString(this.S.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.S.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.S.L3, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.P.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.P.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.P.L3, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.Q.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.Q.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.Q.L3, CultureInfo.InvariantCulture)
            + "," + this.InverterMode
            + "," + this.Reserved;
        }
    }
}
