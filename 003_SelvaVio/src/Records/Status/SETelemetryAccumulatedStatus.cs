/*
 * Pairs a seconds counter with an accumulated watt-hour value.
 */
namespace SelvaVio.Records.Status
{
    public class SETelemetryAccumulatedStatus
    {
        public uint Seconds;
        public float AccWattHour;
    }
}
