/*
 * Holds one system status snapshot of a Jupiter device. It carries the telemetry header, input
 * voltage, per-phase output voltage, power and frequency, temperature, timer, process state,
 * on/off switch, last error, mode and relay status. Equals compares a subset of the readings.
 * Update copies every field from another snapshot into this one and updates this instance's
 * existing header object rather than replacing it.
 */
using System;
using SelvaVio.Records.Jupiter;

namespace SelvaVio.Records.Status
{
    public class SETelemetrySystemStatusJupiter
    {
        private SETelemetryHeader _header;
        private float _vin;
        private SEPhaseData _vout;
        private SEPhaseData _power;
        private SEPhaseData _freq;
        private float _temp;
        private UInt32 _timer;
        private EInvProcessState _invState;
        private UInt16 _onOffSwitch;
        private EVenusEventCodes _lastErr;
        private JupiterMode2 _isEmode;
        private Int16 _relayStat;

        public SelvaVio.Records.Status.SETelemetryHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public float Vin
        {
            get { return _vin; }
            set { _vin = value; }
        }

        public SEPhaseData Vout
        {
            get { return _vout; }
            set { _vout = value; }
        }

        public SEPhaseData Power
        {
            get { return _power; }
            set { _power = value; }
        }

        public SEPhaseData Freq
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

        public JupiterMode2 ISEMode
        {
            get { return _isEmode; }
            set { _isEmode = value; }
        }

        public Int16 RelayStat
        {
            get { return _relayStat; }
            set { _relayStat = value; }
        }

        public SETelemetrySystemStatusJupiter()
        {
            // The header is created here so Update can call Header.Update without a null check. If
            // Header is later set to null, Update's first step throws and the catch leaves every
            // field unchanged.
            _header = new SETelemetryHeader();
        }

        public bool Equals(SETelemetrySystemStatusJupiter objToCompare)
        {
            bool bRet = false;
            if (objToCompare != null)
            {
                // Only Vin, Vout, Power, Freq, Temp, InvState and OnOffSwitch take part. Two
                // snapshots that differ only in header, Timer, LastErr, ISEMode or RelayStat count
                // as equal, and a null argument gives false.
                bRet = _vin == objToCompare.Vin &&
                        _vout == objToCompare.Vout &&
                        _power == objToCompare.Power &&
                        _freq == objToCompare.Freq &&
                        _temp == objToCompare.Temp &&
                        _invState == objToCompare.InvState &&
                        _onOffSwitch == objToCompare.OnOffSwitch;
            }
            return bRet;
        }

        public void Update(SETelemetrySystemStatusJupiter status)
        {
            // A null status throws at status.Header before anything is assigned, and the catch
            // turns that into a no-op. A failure further down leaves the fields before it already
            // copied.
            try
            {
                Header.Update(status.Header);
                Vin = status.Vin;
                Vout = status.Vout;
                Power = status.Power;
                Freq = status.Freq;
                Temp = status.Temp;
                Timer = status.Timer;
                InvState = status.InvState;
                OnOffSwitch = status.OnOffSwitch;
                LastErr = status.LastErr;
                ISEMode = status.ISEMode;
                RelayStat = status.RelayStat;
            }
            catch (Exception)
            {
            }
        }
    }
}
