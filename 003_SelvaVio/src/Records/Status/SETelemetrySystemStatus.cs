/*
 * The system status of a single phase inverter (Venus): what it measures, its process state,
 * its on/off switch and the mode that tells whether it produces.
 */
using System;

namespace SelvaVio.Records.Status
{
    /// <summary>
    /// Holds each value in a plain field behind a get/set pair with no checks or conversions, so
    /// whatever a reader of the telemetry stores is handed back unchanged.
    /// </summary>
    public class SETelemetrySystemStatus
    {
        private SETelemetryHeader _header;
        private float _vin;
        private float _vout;
        private float _power;
        private float _freq;
        private float _temp;
        private UInt32 _timer;
        /// <summary>
        /// Like _lastErr and _isEmode, this enum field holds its enum's value 0 until it is set,
        /// whether or not 0 is a named member.
        /// </summary>
        private EInvProcessState _invState;
        private UInt16 _onOffSwitch;
        private EVenusEventCodes _lastErr;
        /// <summary>
        /// Backs ISEMode; the property and the field have different names.
        /// </summary>
        private InverterMode _isEmode;
        /// <summary>
        /// RelayStat is signed 16-bit while OnOffSwitch is unsigned, so they take different ranges
        /// (-32768 to 32767 against 0 to 65535).
        /// </summary>
        private Int16 _relayStat;

        public SETelemetryHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public float Vin
        {
            get { return _vin; }
            set { _vin = value; }
        }

        public float Vout
        {
            get { return _vout; }
            set { _vout = value; }
        }

        public float Power
        {
            get { return _power; }
            set { _power = value; }
        }

        public float Freq
        {
            get { return _freq; }
            set { _freq = value; }
        }

        public float Temp
        {
            get { return _temp; }
            set { _temp = value; }
        }

        public UInt32 Timer
        {
            get { return _timer; }
            set { _timer = value; }
        }

        public EInvProcessState InvState
        {
            get { return _invState; }
            set { _invState = value; }
        }

        public UInt16 OnOffSwitch
        {
            get { return _onOffSwitch; }
            set { _onOffSwitch = value; }
        }

        public EVenusEventCodes LastErr
        {
            get { return _lastErr; }
            set { _lastErr = value; }
        }

        public InverterMode ISEMode
        {
            get { return _isEmode; }
            set { _isEmode = value; }
        }

        public Int16 RelayStat
        {
            get { return _relayStat; }
            set { _relayStat = value; }
        }

        /// <summary>
        /// Only the header gets an object here, so Header is not null after construction unless a
        /// caller sets it to null; the numeric fields start at 0.
        /// </summary>
        public SETelemetrySystemStatus()
        {
            _header = new SETelemetryHeader();
        }
    }
}
