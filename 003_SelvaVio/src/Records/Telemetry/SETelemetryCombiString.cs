/*
 * Parses a combi-string record: after the 12-byte header it reads four uint32 values and then
 * seven floats, 44 bytes in all. A record at offset 0 therefore ends at 56. Several property names
 * differ from their fields: String_V maps to _vIn, HS_V to _vOut1, LS_V to _vOut2, String_I to
 * _iIn and RCD_I to _rcdIn. The reads follow the field order in the record.
 */
namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryCombiString : SETelemetry
    {
        public uint ReceiverId {
            get { return _receiverId; }
            set { _receiverId = value; }
        }

        public uint DestinationId {
            get { return _dstId; }
            set { _dstId = value; }
        }

        public uint SecondsSys {
            get { return _secSys; }
            set { _secSys = value; }
        }

        public uint SecondsMon {
            get { return _secMon; }
            set { _secMon = value; }
        }

        public float String_V {
            get { return _vIn; }
            set { _vIn = value; }
        }

        public float HS_V {
            get { return _vOut1; }
            set { _vOut1 = value; }
        }

        public float LS_V {
            get { return _vOut2; }
            set { _vOut2 = value; }
        }

        public float String_I {
            get { return _iIn; }
            set { _iIn = value; }
        }

        public float RCD_I {
            get { return _rcdIn; }
            set { _rcdIn = value; }
        }

        public float AccPower {
            get { return _accPower; }
            set { _accPower = value; }
        }

        public float Temperature {
            get { return _temp; }
            set { _temp = value; }
        }
        

        private uint    _receiverId;
        private uint    _dstId;
        private uint    _secSys;
        private uint    _secMon;
        private float   _vIn;
        private float   _vOut1;
        private float   _vOut2;
        private float   _iIn;
        private float   _rcdIn;
        private float   _accPower;
        private float   _temp;

        public SETelemetryCombiString() { }

        /// <summary>
        /// The base call must come first because it creates the Reader and positions it after the
        /// header. Its return value is not needed, since Reader already sits there.
        /// </summary>
        public override long ParseRecord(ref byte[] data, long position)
        {
            base.ParseRecord(ref data, position);
            _receiverId = Reader.ReadUInt32();
            _dstId = Reader.ReadUInt32();
            _secSys = Reader.ReadUInt32();
            _secMon = Reader.ReadUInt32();
            _vIn = Reader.ReadSingle();
            _vOut1 = Reader.ReadSingle();
            _vOut2 = Reader.ReadSingle();
            _iIn = Reader.ReadSingle();
            _rcdIn = Reader.ReadSingle();
            _accPower = Reader.ReadSingle();
            _temp = Reader.ReadSingle();

            // An absolute offset within data, where a caller can find the next record.
            return MemStream.Position;
        }

    }
}
