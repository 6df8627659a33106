namespace SelvaVio.Records.Status
{
	public class SETelemetryStatusCombi
	{
        /// <summary>
        /// Bit map indicating the state of the strings. 
        /// Bit value of 1 indicates that the corresponding string telemetry is generated.
        /// </summary>
        private ushort _activeStrings;

        /// <summary>
        /// Inverter Input Voltage
        /// </summary>
        private float _viInv;

        /// <summary>
        /// Sum of the string input currents. This corresponds to the current 
        /// that the inverter sees.
        /// </summary>
        private float _totalCurrent;

        private float _temperature;

        private float _vSupply;

        private float _vCommon;

        private float _vRef1;

        private float _vRef2;
        
        public ushort ActiveStrings
        {
            set
            {
                _activeStrings = value;
            }
            get
            {
                return _activeStrings;
            }
        }

        public float ViInv
        {
            set
            {
                _viInv = value;
            }
            get
            {
                return _viInv;
            }
        }

        public float Total_I
        {
            set
            {
                _totalCurrent = value;
            }
            get
            {
                return _totalCurrent;
            }
        }
        
        public float Temperature
        {
            set
            {
                _temperature = value;
            }
            get
            {
                return _temperature;
            }
        }
		
		/// <summary>
		/// Gets / Sets the Measured Supply Voltage [V]
		/// </summary>
		public float VSupply
		{
            set
            {
                _vSupply = value;
            }
            get
            {
                return _vSupply;
            }
		}

		/// <summary>
		/// Gets / Sets the Measured Common Voltage [V] 
		/// </summary>
		public float VCommon
		{
            set
            {
                _vCommon = value;
            }
            get
            {
                return _vCommon;
            }
		}

		/// <summary>
		/// Gets / Sets the Measured Reference 1 Voltage [V]
		/// </summary>
		public float VRef1
		{
            set
            {
                _vRef1 = value;
            }
            get
            {
                return _vRef1;
            }
		}
		
		/// <summary>
		/// Gets / Sets the Measured Reference 2 Voltage [V]
		/// </summary>
		public float VRef2
		{
            set
            {
                _vRef2 = value;
            }
            get
            {
                return _vRef2;
            }
		}
		
	}
}
