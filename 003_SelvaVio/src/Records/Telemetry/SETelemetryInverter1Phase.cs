namespace SelvaVio.Records.Telemetry
{
    /// <summary>
    /// Telemetry record format for a 1 phase Inverter.
    /// </summary>
    public class SETelemetryInverter1Phase : SETelemetry
    {
        private uint _secs = 0;
        private uint _secsDelta = 0;
        private float _temperature = 0.0f;
        private float _accPowerAC = 0.0f;
        private float _accPowerDeltaAC = 0.0f;
        private float _voltageAC = 0.0f;
        private float _currentAC = 0.0f;
        private float _freqAC = 0.0f;
        private float _accPowerDC = 0.0f;
        private float _accPowerDeltaDC = 0.0f;
        private float _voltageDC = 0.0f;
        private float _currentDC = 0.0f;

        /// <summary>
        /// Number of seconds that the inverter have been working.
        /// </summary>
        public uint Seconds
        {
            get { return _secs; }
            set { _secs = value; }
        }

        /// <summary>
        /// Number of seconds since last telemetry record.
        /// </summary>
        public uint SecondsDelta
        {
            get { return _secsDelta; }
            set { _secsDelta = value; }
        }

        /// <summary>
        /// Inverter Temperatura in Celsius.
        /// </summary>
        public float Temperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }

        /// <summary>
        /// Accumulated AC Power produced over the inverter lifetime.
        /// </summary>
        public float AccumulatedPowerAC
        {
            get { return _accPowerAC; }
            set { _accPowerAC = value; }
        }

        /// <summary>
        /// Accumulated DELTA in AC Power produced since last record.
        /// </summary>
        public float AccumulatedDeltaPowerAC
        {
            get { return _accPowerDeltaAC; }
            set { _accPowerDeltaAC = value; }
        }

        /// <summary>
        /// Voltage along the AC side of the inverter.
        /// </summary>
        public float VoltageAC
        {
            get { return _voltageAC; }
            set { _voltageAC = value; }
        }

        /// <summary>
        /// Current along the AC side of the inverter.
        /// </summary>
        public float CurrentAC
        {
            get { return _currentAC; }
            set { _currentAC = value; }
        }

        /// <summary>
        /// AC Frequency.
        /// </summary>
        public float FreqAC
        {
            get { return _freqAC; }
            set { _freqAC = value; }
        }

        /// <summary>
        /// Accumulated DC Power produced over the inverter lifetime.
        /// </summary>
        public float AccumulatedPowerDC
        {
            get { return _accPowerDC; }
            set { _accPowerDC = value; }
        }

        /// <summary>
        /// Accumulated DELTA in DC Power produced since last record.
        /// </summary>
        public float AccumulatedDeltaPowerDC
        {
            get { return _accPowerDeltaDC; }
            set { _accPowerDeltaDC = value; }
        }

        /// <summary>
        /// Voltage along the DC side of the inverter.
        /// </summary>
        public float VoltageDC
        {
            get { return _voltageDC; }
            set { _voltageDC = value; }
        }

        /// <summary>
        /// Current along the DC side of the inverter.
        /// </summary>
        public float CurrentDC
        {
            get { return _currentDC; }
            set { _currentDC = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SETelemetryInverter1Phase()
            : base()
        { }

        /// <summary>
        /// Parse function to convert a buffer into an object.
        /// </summary>
        /// <param name="data">Incoming buffer to parse.</param>
        /// <param name="position">Current buffer position to start parsing.</param>
        /// <returns>Current buffer position after parse.</returns>
        public override long ParseRecord(ref byte[] data, long position)
        {
            base.ParseRecord(ref data, position);

            _secs = Reader.ReadUInt32();
            _secsDelta = Reader.ReadUInt32();
            _temperature = Reader.ReadSingle();
            _accPowerAC = Reader.ReadSingle();
            _accPowerDeltaAC = Reader.ReadSingle();
            _voltageAC = Reader.ReadSingle();
            _currentAC = Reader.ReadSingle();
            _freqAC = Reader.ReadSingle();
            _accPowerDC = Reader.ReadSingle();
            _accPowerDeltaDC = Reader.ReadSingle();
            _voltageDC = Reader.ReadSingle();
            _currentDC = Reader.ReadSingle();

            return MemStream.Position;
        }
    }
}
