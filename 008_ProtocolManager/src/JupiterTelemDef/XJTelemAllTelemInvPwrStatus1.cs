/*
 * Holds one inverter power-status sample and turns it into a ten-value comma-separated line: both
 * DC voltages, the three VRms lines, the three line-to-line voltages, then mode and reserved.
 */
using System;
using System.Globalization;

namespace JupiterTelemDef
{
    public class XJTelemAllTelemInvPwrStatus1
    {
        public float VdcP;
        public float VdcM;
        /// <summary>
        /// Created with the instance so ToCSV can read L1 to L3 on a fresh object without assigning
        /// it first.
        /// </summary>
        public JupiterGeneral.XFLines VRms = new JupiterGeneral.XFLines();
        public float VL1L2;
        public float VL2L3;
        public float VL3L1;
        public ushort InverterMode;
        public ushort Reserved;

        public string ToCSV()
        {
            // The invariant culture keeps the decimal point a dot, so 230.5 stays "230.5" rather
            // than "230,5", which would add a false column; the ushort fields carry no separator
            // and need no culture.
            return this.VdcP.ToString(CultureInfo.InvariantCulture)
            + "," + this.VdcM.ToString(CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.VRms.L1, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.VRms.L2, CultureInfo.InvariantCulture)
            + "," + Convert.ToString(this.VRms.L3, CultureInfo.InvariantCulture)
            + "," + this.VL1L2.ToString(CultureInfo.InvariantCulture)
            + "," + this.VL2L3.ToString(CultureInfo.InvariantCulture)
            + "," + this.VL3L1.ToString(CultureInfo.InvariantCulture)
            + "," + this.InverterMode
            + "," + this.Reserved;
        }
    }
}
