/*
 * Holds accumulated energy and elapsed seconds with their deltas, written by ToCSV as four
 * comma-separated values; the floats use the invariant culture so commas only ever separate
 * fields.
 */
using System.Globalization;

namespace JupiterTelemDef
{
    public class XJTelemInvMngrAccStatus
    {
        public uint Seconds;
        public float AccWattHour;
        public uint SecondsDelta;
        public float AccWattHourDelta;

        public string ToCSV()
        {
            return this.Seconds
            + "," + this.AccWattHour.ToString(CultureInfo.InvariantCulture)
            + "," + this.SecondsDelta
            + "," + this.AccWattHourDelta.ToString(CultureInfo.InvariantCulture);
        }
    }
}
