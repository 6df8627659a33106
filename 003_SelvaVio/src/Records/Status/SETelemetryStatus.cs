/*
 * The manager part of a Venus all-status telemetry: the measured voltages, currents and
 * frequency of the inverter as its manager sees them.
 */
namespace SelvaVio.Records.Status
{
    public class SETelemetryStatus
    {
        public float Vin;
        public float Vout;
        public float Vamp;
        public float VL1N;
        public float VL2N;
        public float IoutDc;
        public float Fout;
        public float Ircd;
        public float Vref1;
        public float Vref2;
    }
}
