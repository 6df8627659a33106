/*
 * Plain holder for one ISE1 status sample: ten float readings, an InverterMode value and a 16-bit
 * reserved field, each exposed through a read-write property. Nothing here parses or validates
 * input, so whatever fills the object sets the properties directly. The parameterless constructor
 * leaves every number at zero and the mode at its enum's zero value.
 */
using BellaZa.Common;

namespace SelvaVio.Records.Status {
    public class SETelemetryStatusISE1 {
        private float _vin;
        private float _vout;
        private float _vl1n;
        private float _vl2n;
        private float _fout;
        private float _iout;
        private float _bridgeTemp;
        private float _ircd;
        private float _ioutdc;
        private float _pout;
        private InverterMode _invMode;
        /// <summary>
        /// Kept as a field with a property so the record keeps its full shape, even though no code
        /// here reads it.
        /// </summary>
        private ushort _reserved;

        #region Properties

        public float Vin {
            get { return _vin; }
            set { _vin = value; }
        }

        public float Vout {
            get { return _vout; }
            set { _vout = value; }
        }

        public float VL1N {
            get { return _vl1n; }
            set { _vl1n = value; }
        }

        public float VL2N {
            get { return _vl2n; }
            set { _vl2n = value; }
        }

        public float Fout {
            get { return _fout; }
            set { _fout = value; }
        }

        public float Iout {
            get { return _iout; }
            set { _iout = value; }
        }

        public float BridgeTemp {
            get { return _bridgeTemp; }
            set { _bridgeTemp = value; }
        }

        public float Ircd {
            get { return _ircd; }
            set { _ircd = value; }
        }

        public float IoutDc {
            get { return _ioutdc; }
            set { _ioutdc = value; }
        }

        public float Pout {
            get { return _pout; }
            set { _pout = value; }
        }

        public InverterMode InvMode {
            get { return _invMode; }
            set { _invMode = value; }
        }

        public ushort Reserved {
            get { return _reserved; }
            set { _reserved = value; }
        }

        #endregion

        #region Constructors

        public SETelemetryStatusISE1() {
        }

        #endregion Constructors
    }
}
