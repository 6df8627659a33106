/*
 * Holds a device's on and producing flags and three per-phase power values as plain mutable
 * properties. An instance is built empty, from explicit values, or by copying another instance
 * field by field.
 */
namespace SelvaVio.Records.Extra
{
    /// <summary>
    /// Operating result from devices, like turned on, producing etc.
    /// </summary>
    public class DspOperatingData
    {
        /// <summary>
        /// The property names drop the Is prefix: _isTurnedOn is exposed as TurnedOn and
        /// _isProducing as Producing.
        /// </summary>
        private bool _isTurnedOn;

        private bool _isProducing;

        /// <summary>
        /// Nothing links the flags to the power values, so an object with TurnedOn false and
        /// Power1Ph 500 is stored as given.
        /// </summary>
        private float _power1Ph;
        
        private float _power2Ph;

        private float _power3Ph;

        public bool TurnedOn
        {
            set
            {
                _isTurnedOn = value;
            }
            get
            {
                return _isTurnedOn;
            }
        }

        public bool Producing
        {
            set
            {
                _isProducing = value;
            }
            get
            {
                return _isProducing;
            }
        }

        public float Power1Ph
        {
            set
            {
                _power1Ph = value;
            }
            get
            {
                return _power1Ph;
            }
        }
        public float Power2Ph
        {
            set
            {
                _power2Ph = value;
            }
            get
            {
                return _power2Ph;
            }
        }
        public float Power3Ph
        {
            set
            {
                _power3Ph = value;
            }
            get
            {
                return _power3Ph;
            }
        }

        /// <summary>
        /// The constructor
        /// </summary>
        public DspOperatingData()
        { 
        }

        /// <summary>
        /// The constructor
        /// </summary>
        public DspOperatingData(bool isTurnedOn, bool isProducing, 
            float power1Ph, float power2Ph, float power3Ph)
        {
            // The parameters map one-to-one onto the fields, and the three powers go in phase
            // order 1, 2, 3.
            _isTurnedOn = isTurnedOn;
            _isProducing = isProducing;
            _power1Ph = power1Ph;
            _power2Ph = power2Ph;
            _power3Ph = power3Ph;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public DspOperatingData(DspOperatingData data)
        {
            // A null source leaves both flags false and all powers 0. Every field is a value type,
            // so the copy shares no state with its source.
            if (data != null)
            {
                _isTurnedOn = data.TurnedOn;
                _isProducing = data.Producing;
                _power1Ph = data.Power1Ph;
                _power2Ph = data.Power2Ph;
                _power3Ph = data.Power3Ph;
            }
        }
    }
}
