/*
 * Plain holder for one status telemetry reading: four float measurements, two reference voltages
 * and a ground-fault resistance, three boolean phase flags and a reserved word. Each value has a
 * get/set property with no checks, conversion or parsing logic.
 */
namespace SelvaVio.Records.Status
{
    /// <summary>
    /// Represents the PCS Status Telemtry.
    /// </summary>
    public class SETelemetryStatusISE2
    {
        /// <summary>
        /// There is no constructor, so a new instance reads as all zero and false until a caller
        /// assigns each property.
        /// </summary>
        private float _vfilterrms;
        private float _aprntPwr;
        private float _reactivePwr;
        private float _powerFactor;

        private float _refVolt1V;
        private float _refVolt2V;
        private float _gndFaultResist;
        /// <summary>
        /// The phase flags are stored only as booleans; any richer phase information has to be
        /// reduced to true or false before it is assigned.
        /// </summary>
        private bool _phaseIOut;

        private bool _phaseVFilter;
        private bool _phaseVOut;
        /// <summary>
        /// Carried through unchanged; nothing in this class reads or interprets it.
        /// </summary>
        private ushort _reserved;

        public float VfilterRms
        {
            get { return _vfilterrms; }
            set { _vfilterrms = value; }
        }
        public float AprntPwr
        {
            get { return _aprntPwr; }
            set { _aprntPwr = value; }
        }
        public float ReactivePwr
        {
            get { return _reactivePwr; }
            set { _reactivePwr = value; }
        }
        public float PowerFactor
        {
            get { return _powerFactor; }
            set { _powerFactor = value; }
        }
        public float RefVolt1V
        {
            get { return _refVolt1V; }
            set { _refVolt1V = value; }
        }
        public float RefVolt2V {
            get { return _refVolt2V; }
            set { _refVolt2V = value; }
        }
        public float GndFaultResist {
            get { return _gndFaultResist;  }
            set { _gndFaultResist = value; }
        }
        public bool PhaseIout
        {
            get { return _phaseIOut; }
            set { _phaseIOut = value; }
        }
        public bool PhaseVfilter
        {
            get { return _phaseVFilter; }
            set { _phaseVFilter = value; }
        }
        public bool PhaseVout
        {
            get { return _phaseVOut; }
            set { _phaseVOut = value; }
        }
        public ushort Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        } 
    }
}
