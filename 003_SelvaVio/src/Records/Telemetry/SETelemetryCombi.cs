/*
 * Parses a combined telemetry record into fixed fields: seconds and a delta, an initiator ID, four
 * 16-bit status codes and nine float measurements. ParseRecord lets the base class handle the
 * record first, then reads the payload in one fixed order through Reader and returns the stream
 * position reached, so the caller can continue from there.
 */
using BellaZa.Common;

namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryCombi : SETelemetry
    {
        uint _secs;
        uint _secsDelta;
        uint _initiatorID;
        ushort _trippedCode;
        ushort _status;
        ushort _errorCode;
        ushort _activeStrings;
        float _inverterVoltage;
        float _totalSystemCurrent;
        float _temperature;
        float _vSupply;
        float _5VCommon;
        float _vRef1;
        float _vRef2;
        float _energyDelta;
        float _energy;

        #region Properties

        public uint Seconds
        {
            get { return _secs; }
            set { _secs = value; }
        }

        public uint SecondsDelta
        {
            get { return _secsDelta; }
            set { _secsDelta = value; }
        }

        public uint InitiatorID
        {
            get { return _initiatorID; }
            set { _initiatorID = value; }
        }

        public ushort TrippedCode
        {
            get { return _trippedCode; }
            set { _trippedCode = value; }
        }

        public ushort Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public ushort ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public ushort ActiveStrings
        {
            get { return _activeStrings; }
            set { _activeStrings = value; }
        }

        public float InverterVoltage
        {
            get { return _inverterVoltage; }
            set { _inverterVoltage = value; }
        }

        public float TotalSystemCurrent
        {
            get { return _totalSystemCurrent; }
            set { _totalSystemCurrent = value; }
        }

        public float Temperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }

        public float VSupply
        {
            get { return _vSupply; }
            set { _vSupply = value; }
        }

        public float Common_5V
        {
            get { return _5VCommon; }
            set { _5VCommon = value; }
        }

        public float V_Ref_1
        {
            get { return _vRef1; }
            set { _vRef1 = value; }
        }

        public float V_Ref_2
        {
            get { return _vRef2; }
            set { _vRef2 = value; }
        }

        public float EnergyDelta
        {
            get { return _energyDelta; }
            set { _energyDelta = value; }
        }

        public float Energy
        {
            get { return _energy; }
            set { _energy = value; }
        }

        #endregion

        public SETelemetryCombi()
            : base()
        {
        }

        public override long ParseRecord(ref byte[] data, long position)
        {
            // Runs before the reads below, which take their bytes from Reader and MemStream
            // without this class setting them up itself.
            base.ParseRecord(ref data, position);
            // Three 32-bit integers come first, 12 bytes in total.
            Seconds = Reader.ReadUInt32();
            SecondsDelta = Reader.ReadUInt32();
            InitiatorID = Reader.ReadUInt32();
            // Then four 16-bit codes, 8 bytes.
            TrippedCode = Reader.ReadUInt16();
            // Each read advances the stream, so swapping two lines would shift every later value.
            Status = Reader.ReadUInt16();
            ErrorCode = Reader.ReadUInt16();
            ActiveStrings = Reader.ReadUInt16();
            // Then nine floats of 4 bytes each, so the payload after the base part is 12 + 8 + 36
            // = 56 bytes.
            InverterVoltage = Reader.ReadSingle();
            TotalSystemCurrent = Reader.ReadSingle();
            Temperature = Reader.ReadSingle();
            VSupply = Reader.ReadSingle();
            Common_5V = Reader.ReadSingle();
            V_Ref_1 = Reader.ReadSingle();
            V_Ref_2 = Reader.ReadSingle();
            EnergyDelta = Reader.ReadSingle();
            Energy = Reader.ReadSingle();

            // The position is read only after Energy, the last field, so it is taken once the
            // whole payload has been consumed.
            return MemStream.Position;
        }
    }
}
