/*
 * Decodes one fixed-layout telemetry record into typed properties: two time values, an initiator
 * ID, tripped, status and error codes, an active string count, and nine float readings of
 * voltages, current, temperature and energy. ParseRecord lets the base class handle its part
 * first, then reads the fields from Reader in one fixed order and returns how far the stream has
 * advanced. The properties hold no logic and can also be set directly.
 */
namespace SelvaVio.Records.Telemetry
{
    #region Using Directives

    using System;

    #endregion

    public class SETelemetryUnifiedCombi : SETelemetry
    {
        #region Private Fields

        private UInt32 _secs;
        private UInt32 _secsDelta;
        private UInt32 _initiatorID;
        private UInt16 _trippedCode;
        private UInt16 _status;
        private UInt16 _errorCode;
        private UInt16 _activeStrings;
        private float _inverterVoltage;
        private float _totalSystemCurrent;
        private float _temperature;
        private float _vSupply;
        /// <summary>
        /// A C# identifier can't begin with a digit, so the field is _5VCommon and its property is
        /// Common_5V.
        /// </summary>
        private float _5VCommon;
        private float _vRef1;
        private float _vRef2;
        private float _energyDelta;
        private float _energy;

        #endregion //Private Fields

        #region Public Properties

        public UInt32 Seconds
        {
            get { return _secs; }
            set { _secs = value; }
        }

        public UInt32 SecondsDelta
        {
            get { return _secsDelta; }
            set { _secsDelta = value; }
        }

        public UInt32 InitiatorID
        {
            get { return _initiatorID; }
            set { _initiatorID = value; }
        }

        public UInt16 TrippedCode
        {
            get { return _trippedCode; }
            set { _trippedCode = value; }
        }

        public UInt16 Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public UInt16 ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public UInt16 ActiveStrings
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

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public SETelemetryUnifiedCombi() { }

        /// <summary>
        /// data is passed by ref but only handed to the base call. Every read after that goes
        /// through Reader.
        /// </summary>
        public override long ParseRecord(ref byte[] data, long position)
        {
            // The base call comes first, and the reads below continue from wherever it leaves
            // Reader. Its return value is ignored in favour of MemStream.Position.
            base.ParseRecord(ref data, position);

            // The order of reads is the record layout: three UInt32, four UInt16, then nine
            // floats. Moving or dropping any read shifts every later value.
            Seconds = Reader.ReadUInt32();
            SecondsDelta = Reader.ReadUInt32();
            InitiatorID = Reader.ReadUInt32();
            TrippedCode = Reader.ReadUInt16();
            Status = Reader.ReadUInt16();
            ErrorCode = Reader.ReadUInt16();
            ActiveStrings = Reader.ReadUInt16();
            InverterVoltage = Reader.ReadSingle();
            TotalSystemCurrent = Reader.ReadSingle();
            Temperature = Reader.ReadSingle();
            VSupply = Reader.ReadSingle();
            Common_5V = Reader.ReadSingle();
            V_Ref_1 = Reader.ReadSingle();
            V_Ref_2 = Reader.ReadSingle();
            EnergyDelta = Reader.ReadSingle();
            Energy = Reader.ReadSingle();

            // The position after the last read, which marks where this record ends in the stream.
            return MemStream.Position;
        }

        #endregion //Public Methods
    }
}
