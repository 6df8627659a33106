/*
 * Holds the average, minimum and maximum of one measurement as floats.
 */
namespace ProtocolManager
{
    public struct XMeasurementResults
    {
        public float Avg;
        public float Min;
        public float Max;
    }
}
