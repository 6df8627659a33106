/*
 * Represents a three-phase inverter telemetry record and decodes it from a byte buffer.
 * ParseRecord lets the SETelemetry base parse first, then reads two uint counters and sixteen
 * float values through the base's Reader. It returns the stream position after the last field. The
 * properties expose each decoded value, with AC voltage, current and frequency given once per
 * phase, numbered 1 to 3.
 */
using System;

namespace SelvaVio.Records.Telemetry
{
    public class SETelemetryInverter3Phase : SETelemetry
    {
        #region ############################################  INSTANCE MEMBER VARIABLES ####################################################
        /// <summary>
        /// Seconds and its delta are the two uint fields read first after the base part of the
        /// record.
        /// </summary>
        private uint _secs;
        private uint _secsDelta;

        private float _temperature;

        /// <summary>
        /// AC readings follow in record order: accumulated power and its delta, then voltage,
        /// current and frequency for phases 1, 2 and 3.
        /// </summary>
        private float _accPowerAC;
        private float _accPowerDeltaAC;        
        
        private float _voltageAC1;
        private float _voltageAC2;
        private float _voltageAC3;

        private float _currentAC1;
        private float _currentAC2;
        private float _currentAC3;

        private float _freqAC1;
        private float _freqAC2;
        private float _freqAC3;

        /// <summary>
        /// DC readings close the record: accumulated power and its delta, then voltage and current.
        /// </summary>
        private float _accPowerDC;
        private float _accPowerDeltaDC;

        private float _voltageDC;
        private float _currentDC;
        #endregion ##################################################################################################################

        #region #################################################  INSTANCE PROPERTIES ####################################################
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

        public float Temperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }

        public float AccumulatedPowerAC
        {
            get { return _accPowerAC; }
            set { _accPowerAC = value; }
        }

        public float AccumulatedDeltaPowerAC
        {
            get { return _accPowerDeltaAC; }
            set { _accPowerDeltaAC = value; }
        }

        public float VoltageAC1
        {
            get { return _voltageAC1; }
            set { _voltageAC1 = value; }
        }

        public float VoltageAC2
        {
            get { return _voltageAC2; }
            set { _voltageAC2 = value; }
        }

        public float VoltageAC3
        {
            get { return _voltageAC3; }
            set { _voltageAC3 = value; }
        }

        public float CurrentAC1
        {
            get { return _currentAC1; }
            set { _currentAC1 = value; }
        }

        public float CurrentAC2
        {
            get { return _currentAC2; }
            set { _currentAC2 = value; }
        }

        public float CurrentAC3
        {
            get { return _currentAC3; }
            set { _currentAC3 = value; }
        }

        public float FreqAC1
        {
            get { return _freqAC1; }
            set { _freqAC1 = value; }
        }

        public float FreqAC2
        {
            get { return _freqAC2; }
            set { _freqAC2 = value; }
        }

        public float FreqAC3
        {
            get { return _freqAC3; }
            set { _freqAC3 = value; }
        }

        public float AccumulatedPowerDC
        {
            get { return _accPowerDC; }
            set { _accPowerDC = value; }
        }

        public float AccumulatedDeltaPowerDC
        {
            get { return _accPowerDeltaDC; }
            set { _accPowerDeltaDC = value; }
        }

        public float VoltageDC
        {
            get { return _voltageDC; }
            set { _voltageDC = value; }
        }

        public float CurrentDC
        {
            get { return _currentDC; }
            set { _currentDC = value; }
        }

        #endregion ##################################################################################################################

        #region ##################################################  CONSTRUCTION ##########################################################
        public SETelemetryInverter3Phase()
        {
            // The record type is fixed at construction, before any parsing.
            Type = RecordType.INVERTER_3PHASE;
        }
        #endregion ##################################################################################################################

        #region ################################################  INSTANCE FUNCTIONS ########################################################

        public override Int64 ParseRecord(ref Byte[] data, Int64 position)
        {
            // The base call must run first because the reads below use its Reader. Its return
            // value is not used; this method's result comes from MemStream.Position after all
            // fields.
            base.ParseRecord(ref data, position);

            // The reads follow the record's field order exactly: seconds, seconds delta,
            // temperature, AC accumulated power and delta, three AC voltages, three AC currents,
            // three AC frequencies, DC accumulated power and delta, DC voltage, DC current.
            // Inserting, dropping or reordering a read shifts every value after it.
            _secs = Reader.ReadUInt32();
            _secsDelta = Reader.ReadUInt32();

            _temperature = Reader.ReadSingle();

            _accPowerAC = Reader.ReadSingle();
            _accPowerDeltaAC = Reader.ReadSingle();

            _voltageAC1 = Reader.ReadSingle();
            _voltageAC2 = Reader.ReadSingle();
            _voltageAC3 = Reader.ReadSingle();

            _currentAC1 = Reader.ReadSingle();
            _currentAC2 = Reader.ReadSingle();
            _currentAC3 = Reader.ReadSingle();

            _freqAC1 = Reader.ReadSingle();
            _freqAC2 = Reader.ReadSingle();
            _freqAC3 = Reader.ReadSingle();

            _accPowerDC = Reader.ReadSingle();
            _accPowerDeltaDC = Reader.ReadSingle();

            _voltageDC = Reader.ReadSingle();
            _currentDC = Reader.ReadSingle();

            // The returned position is where this record's fields end in the stream, for the
            // caller to continue from.
            return MemStream.Position;
        }
        #endregion ##################################################################################################################
    }
}
