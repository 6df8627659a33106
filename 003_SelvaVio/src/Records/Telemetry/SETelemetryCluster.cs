/*
 * Telemetry record for a cluster. After the base class parses its part, ParseRecord reads a fixed
 * 32-byte payload through the shared Reader: two uint32 values, then six 32-bit floats. It returns
 * the stream position reached, which is where the next record starts.
 */
namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryCluster : SETelemetry
    {
        private uint _receiveId;
        private uint _secs;
        private float _vIn;
        private float _vOut;
        private float _iIn;
        private float _accPower;
        private float _accIin;
        private float _temp;

        public uint ReceiverId
        {
            get { return _receiveId; }
            set { _receiveId = value; }
        }

        public uint Seconds
        {
            get { return _secs; }
            set { _secs = value; }
        }

        public float Vin
        {
            get { return _vIn; }
            set { _vIn = value; }
        }

        public float Vout
        {
            get { return _vOut; }
            set { _vOut = value; }
        }

        public float Iin
        {
            get { return _iIn; }
            set { _iIn = value; }
        }

        public float AccPower
        {
            get { return _accPower; }
            set { _accPower = value; }
        }

        public float AccIIn
        {
            get { return _accIin; }
            set { _accIin = value; }
        }

        public float Temperature
        {
            get { return _temp; }
            set { _temp = value; }
        }

        public SETelemetryCluster()
        { }

        public override long ParseRecord(ref byte[] data, long position)
        {
            // Reader and MemStream come from the base class. The position this call returns is
            // discarded, and the reads below continue from wherever the shared stream now stands.
            base.ParseRecord(ref data, position);

            // The read order must match the record layout, 4 + 4 + 6 × 4 = 32 bytes; reordering or
            // removing one read shifts every later value.
            ReceiverId = Reader.ReadUInt32();
            Seconds = Reader.ReadUInt32();
            Vin = Reader.ReadSingle();
            Vout = Reader.ReadSingle();
            Iin = Reader.ReadSingle();
            AccPower = Reader.ReadSingle();
            AccIIn = Reader.ReadSingle();
            Temperature = Reader.ReadSingle();

            // If the stream stood at 10 after the base parse, the result is 42, the offset just
            // past this record.
            return MemStream.Position;
        }

    }
}
