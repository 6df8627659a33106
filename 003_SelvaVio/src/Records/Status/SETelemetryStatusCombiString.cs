/*
 * Holds status values for one combi string: two ids, a ushort switch state and a tripped-tests
 * field, and five floats for currents and voltages. Several property names match those on
 * SETelemetryCombiString. No code here parses, converts or copies between the two classes. Every
 * value starts at zero.
 */
namespace SelvaVio.Records.Status
{
    public class SETelemetryStatusCombiString
    {
        public int StringID
        {
            get { return _stringId; }
            set { _stringId = value; }
        }

        public int GeminiStringId
        {
            get { return _geminiStringId; }
            set { _geminiStringId = value; }
        }

        public ushort SwitchesState
        {
            get { return _switchesState; }
            set { _switchesState = value; }
        }

        public float RCD_I
        {
            get { return _rcdCurrent; }
            set { _rcdCurrent = value; }
        }

        public float String_I
        {
            get { return _stringCurrent; }
            set { _stringCurrent = value; }
        }

        public float String_V
        {
            get { return _stringVoltage; }
            set { _stringVoltage = value; }
        }

        public float HS_V
        {
            get { return _hsVoltage; }
            set { _hsVoltage = value; }
        }

        public float LS_V
        {
            get { return _lsVoltage; }
            set { _lsVoltage = value; }
        }

        public ushort TrippedTests
        {
            get { return _trippedTests; }
            set { _trippedTests = value; }
        }

        private int     _stringId;
        private int     _geminiStringId;
        private ushort  _switchesState;
        private float   _rcdCurrent;
        private float   _stringCurrent;
        private float   _stringVoltage;
        private float   _hsVoltage;
        private float   _lsVoltage;
        private ushort  _trippedTests;

        public SETelemetryStatusCombiString() { }
    }
}
