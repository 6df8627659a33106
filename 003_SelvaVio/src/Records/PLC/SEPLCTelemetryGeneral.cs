/*
 * Pairs a telemetry header, which is created non-null, with a raw byte payload that starts out
 * null.
 */
using SelvaVio.Records.Status;
using SelvaVio.Records.Parameter;

namespace SelvaVio.Records.PLC
{
    public class SEPLCTelemetryGeneral
    {
        public SETelemetryHeader Header = new SETelemetryHeader();
        public byte[] Data;

        public SEPLCTelemetryGeneral() { }
    }
}
