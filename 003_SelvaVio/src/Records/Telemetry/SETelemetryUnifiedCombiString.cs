/*
 * Decodes one combi-string telemetry record from a byte buffer. ParseRecord first lets the
 * SETelemetry base handle its part of the data. It then reads this record's fields in a fixed
 * sequence from the base's Reader and reports the stream position where reading stopped. The
 * properties only hold the decoded values; setting them writes nothing back to any buffer.
 */
namespace SelvaVio.Records.Telemetry {
    public class SETelemetryUnifiedCombiString : SETelemetry {
        private uint _secs;
        private uint _secsDelta;
        private uint _initiatorID;
        private ushort _trippedCode;
        private ushort _status;
        private ushort _errorCode;
        private ushort _stringIndex;
        private ushort _geminiStringIndex;
        private ushort _switchesStatus;
        private float _errorMeasurement;
        private float _rcdI;
        private float _stringI;
        private float _stringV;
        private float _hsV;
        private float _lsV;
        private float _energyDelta;
        private float _energy;

        #region Properties

        public uint Seconds {
            get { return _secs; }
            set { _secs = value; }
        }

        public uint SecondsDelta {
            get { return _secsDelta; }
            set { _secsDelta = value; }
        }

        public uint InitiatorID {
            get { return _initiatorID; }
            set { _initiatorID = value; }
        }

        public ushort TrippedCode {
            get { return _trippedCode; }
            set { _trippedCode = value; }
        }

        public ushort Status {
            get { return _status; }
            set { _status = value; }
        }

        public ushort ErrorCode {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

         public ushort StringIndex {
            get { return _stringIndex; }
            set { _stringIndex = value; }
        }

        public ushort StringIndexGemini {
            get { return _geminiStringIndex; }
            set { _geminiStringIndex = value; }
        }

        public ushort SwitchesStatus {
            get { return _switchesStatus; }
            set { _switchesStatus = value; }
        }

        public float ErrorMeasurement {
            get { return _errorMeasurement; }
            set { _errorMeasurement = value; }
        }

        public float RCD_I {
            get { return _rcdI; }
            set { _rcdI = value; }
        }

        public float String_I {
            get { return _stringI; }
            set { _stringI = value; }
        }

        public float String_V {
            get { return _stringV; }
            set { _stringV = value; }
        }

        public float HS_V {
            get { return _hsV; }
            set { _hsV = value; }
        }

        public float LS_V {
            get { return _lsV; }
            set { _lsV = value; }
        }

        public float EnergyDelta {
            get { return _energyDelta; }
            set { _energyDelta = value; }
        }

        public float Energy {
            get { return _energy; }
            set { _energy = value; }
        }

        #endregion

        #region Constructor

        public SETelemetryUnifiedCombiString() { }

        #endregion


        /// <summary>
        /// data and position are used only in the base call. The reads below use the base's Reader,
        /// and the returned value is the base's MemStream position, not a count of bytes read.
        /// </summary>
        public override long ParseRecord(ref byte[] data, long position) {
            // This call must come before the field reads, because they continue from wherever the
            // base left the reader. The base's return value is ignored; the position is read again
            // at the end.
            base.ParseRecord(ref data, position);
            // The reading order is the record layout and must match the sender: three 32-bit
            // unsigned values, six 16-bit unsigned values, then eight single-precision floats,
            // which is 12 + 12 + 32 = 56 bytes beyond the base part. Swapping two lines of the
            // same size shifts values silently, and inserting a read misaligns everything after
            // it.
            Seconds = Reader.ReadUInt32();
            SecondsDelta = Reader.ReadUInt32();
            InitiatorID = Reader.ReadUInt32();
            TrippedCode = Reader.ReadUInt16();
            Status = Reader.ReadUInt16();
            ErrorCode = Reader.ReadUInt16();
            StringIndex = Reader.ReadUInt16();
            StringIndexGemini = Reader.ReadUInt16();
            SwitchesStatus = Reader.ReadUInt16();
            ErrorMeasurement = Reader.ReadSingle();
            RCD_I = Reader.ReadSingle();
            String_I = Reader.ReadSingle();
            String_V = Reader.ReadSingle();
            HS_V = Reader.ReadSingle();
            LS_V = Reader.ReadSingle();
            EnergyDelta = Reader.ReadSingle();
            Energy = Reader.ReadSingle();

            // When Reader draws from MemStream and the base part ends at position 20, this returns
            // 20 + 56 = 76.
            return MemStream.Position;
        }
    }
}
