/*
 * Base for telemetry records in a byte buffer. GetNewRecord peeks at the 2-byte type at a position
 * and creates the matching subclass. That subclass's ParseRecord first calls the base, which reads
 * the shared header and leaves Reader just past it. The subclass then reads its own fields through
 * Reader and returns the stream position. Reader and MemStream are null until ParseRecord has run.
 * Each parse builds a new stream over data and disposes the previous one.
 */
using System;
using System.IO;


namespace SelvaVio.Records.Telemetry
{
    public class SETelemetry
    {
        public const int VI_Q = 4;
        public const int VO_Q = 4;
        public const int POWER_Q = 3;
        public const int TEMP_Q = 2;
        public const int IIN_Q = 8;

        public const int TYPE_PANEL = 0;
        public const int TYPE_STRING = 1;
        public const int TYPE_CLUSTER = 2;

        /// <summary>
        /// Null until ParseRecordHeader runs, and replaced on every later parse.
        /// </summary>
        protected MemoryStream MemStream
        {
            get { return _memStream; }
        }

        protected BinaryReader Reader
        {
            get { return _reader; }
        }

        public RecordType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public uint Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public uint TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public ushort RecordLength
        {
            get { return _length; }
            set { _length = value; }
        }

        private MemoryStream    _memStream;
        private BinaryReader    _reader;
        private RecordType      _type;
        private uint            _id;
        private uint            _timeStamp;
        private ushort          _length;

        public SETelemetry()
        {
        
        }

        /// <summary>
        /// Drops the reader and disposes the stream so that a parse never continues from an earlier
        /// buffer.
        /// </summary>
        private void ClearBuffer()
        {
            if (_reader != null)
            {
                _reader = null;
            }

            if (_memStream!=null)
            {
                _memStream.Dispose();
                _memStream = null;
            }
        }

        private void SetupBuffer(byte[] data)
        {
            _memStream = new MemoryStream(data);
            _reader = new BinaryReader(_memStream); 
        }

        /// <summary>
        /// Reads only the 2-byte little-endian type at position, through a throwaway stream, so the
        /// later parse starts from the same position. Returns null for VENUS, POLESTAR, SUNTRACER,
        /// JUPITER, VEGA and any unlisted value, so callers must expect null. A position with fewer
        /// than 2 bytes left throws.
        /// </summary>
        public static SETelemetry GetNewRecord(ref byte[] data, long position)
        {
            SETelemetry telemetry = null;
            MemoryStream mem = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(mem);
            mem.Position = position;

            RecordType type = (RecordType)reader.ReadUInt16();
            reader = null;
            mem.Dispose();
            mem = null;

            switch (type)
            {
                case RecordType.PANEL:
                    telemetry = new SETelemetryPanel();
                    break;
                case RecordType.STRING:
                    telemetry = new SETelemetryString();
                    break;
                case RecordType.CLUSTER:
                    telemetry = new SETelemetryCluster();
                    break;
                case RecordType.INVERTER_1PHASE:
                    telemetry = new SETelemetryInverter1Phase();
                    break;
                case RecordType.INVERTER_3PHASE:
                    telemetry = new SETelemetryInverter3Phase();
                    break;
                case RecordType.COMBI_STRING:
                    telemetry = new SETelemetryCombiString();
                    break;
                case RecordType.COMBI:
                    telemetry = new SETelemetryCombi();
                    break;
                case RecordType.UNIFIED_COMBI_STRING:
                    telemetry = new SETelemetryUnifiedCombiString();
                    break;
                case RecordType.UNIFIED_COMBI:
                    telemetry = new SETelemetryUnifiedCombi();
                    break;
                case RecordType.VENUS:
                    break;
                case RecordType.POLESTAR:
                    break;
                case RecordType.SUNTRACER:
                    break;
                case RecordType.JUPITER:
                    break;
                case RecordType.VEGA:
                    break;
            }

            if(telemetry != null)
            {
                // Type is set here because ParseRecordHeader skips the type bytes rather than
                // storing them.
                telemetry.Type = type;
            }

            return telemetry;
        }

        /// <summary>
        /// Returns the offset just past the 12-byte header: a record at 100 returns 112.
        /// </summary>
        public virtual long ParseRecord(ref byte[] data, long position)
        {
            return ParseRecordHeader(ref data, position);
        }

        private long ParseRecordHeader(ref byte[] data, long position)
        {
            ClearBuffer();
            SetupBuffer(data);
            // Skips the 2-byte type that GetNewRecord has already read, then reads id (4), length
            // (2) and timestamp (4).
            _memStream.Position = position + 0x02;
            _id = _reader.ReadUInt32();
            _length = _reader.ReadUInt16();
            _timeStamp = _reader.ReadUInt32();
            return _memStream.Position;
        }
    }
}
