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
            + "," + this.AccWattHour
            + "," + this.SecondsDelta
            + "," + this.AccWattHourDelta;
        }
    }
}
