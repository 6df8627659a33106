/*
 * Holds three per-line readings, IgAprnt, IgActv and Iacdc, plus the inverter mode; ToCSV writes
 * them as eleven comma-separated values in that order, L1 to L3 for each reading.
 */
using System;
using System.Globalization;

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
            // Each line value is formatted with the invariant culture so a decimal comma cannot be
            // mistaken for a field separator; the two ushort fields are appended directly.
            return Convert.ToString(this.IgAprnt.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.IgAprnt.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.IgAprnt.L3, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.IgActv.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.IgActv.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.IgActv.L3, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.Iacdc.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.Iacdc.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.Iacdc.L3, CultureInfo.InvariantCulture)
            + "," + this.InverterMode
            + "," + this.Reserved;
        }
    }
}
