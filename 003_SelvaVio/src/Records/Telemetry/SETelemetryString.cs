/*
 * Parses a string record: after the 12-byte header it reads three uint32 values and then five
 * floats, 32 bytes in all. A record at offset 0 therefore ends at 44. The values are assigned
 * through properties rather than fields.
 */
using GalroMex.Utils;

namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryString : SETelemetry 
    {
        public uint ReceiverId
        {
            get { return _receiveId; }
            set { _receiveId = value; }
        }

        public uint DstId
        {
            get { return _dstId; }
            set { _dstId = value; }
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

        public float Temperature
        {
            get { return _temp; }
            set { _temp = value; }
        }

        private uint    _receiveId;
        private uint    _dstId;
        private uint    _secs;
        private float   _vIn;
        private float   _vOut;
        private float   _iIn;
        private float   _accPower;
        private float   _temp;

        public SETelemetryString() { }

        /// <summary>
        /// The base call creates the Reader and skips the header, so the reads below begin at
        /// position + 12.
        /// </summary>
        public override long ParseRecord(ref byte[] data, long position)
        {
            base.ParseRecord(ref data, position);
            ReceiverId = Reader.ReadUInt32();
            DstId =  Reader.ReadUInt32();
            Seconds = Reader.ReadUInt32();
            Vin = Reader.ReadSingle();
            Vout = Reader.ReadSingle();
            Iin = Reader.ReadSingle();
            AccPower = Reader.ReadSingle();
            Temperature = Reader.ReadSingle();
            return MemStream.Position;
        }
    }
}
