/*
 * The header that opens every status telemetry a DSP returns: its code, the size of the data
 * that follows and the id of the device it comes from.
 */
namespace SelvaVio.Records.Status
{
    public class SETelemetryHeader
    {
        /// <summary>
        /// Kind of telemetry.
        /// </summary>
        public ETelemCodes Code;

        /// <summary>
        /// Size in bytes of the data after the header.
        /// </summary>
        public ushort DataSize;

        /// <summary>
        /// Id of the device the telemetry comes from.
        /// </summary>
        public uint Id;

        /// <summary>
        /// Copies the values of another header.
        /// </summary>
        public void Update(SETelemetryHeader header)
        {
            Code = header.Code;
            DataSize = header.DataSize;
            Id = header.Id;
        }
    }
}
