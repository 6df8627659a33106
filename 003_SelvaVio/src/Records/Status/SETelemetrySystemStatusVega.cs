/*
 * Holds a telemetry header and one snapshot of system readings: input voltage, power, temperature,
 * timer, process state, on/off switch, last event code and current. Equals compares the readings
 * but not Header or Timer. Update first passes the other header to Header.Update, then copies each
 * reading, and it swallows any exception.
 */
namespace SelvaVio.Records.Status
{
    public class SETelemetrySystemStatusVega
    {
		/// <summary>
		/// Created in the constructor so that Update can call Header.Update. If it is set to null,
		/// that call throws, the exception is swallowed, and no reading gets copied.
		/// </summary>
		private SETelemetryHeader _header;	
		private float _vin;
		private float _power;
		private float _temp;
		private uint _timer;
		private VegaProcessState _invState;
		private ushort _onOffSwitch;
		private VegaEventCodes _lastErr;
		private float _current;

		public SETelemetryHeader Header
		{
			get
			{
				return _header;
			}
			set
			{
				_header = value;
			}
		}

		public float Vin
		{
			set
			{
				_vin = value;
			}
			get
			{
				return _vin;
			}
		}

		public float Power
		{
			set
			{
				_power = value;
			}
			get
			{
				return _power;
			}
		}

		public float Temp
		{
			set
			{
				_temp = value;
			}
			get
			{
				return _temp;
			}
		}

		public uint Timer
		{
			set
			{
				_timer = value;
			}
			get
			{
				return _timer;
			}
		}

		public VegaProcessState InvState
		{
			set
			{
				_invState = value;
			}
			get
			{
				return _invState;
			}
		}

		public ushort OnOffSwitch
		{
			set
			{
				_onOffSwitch = value;
			}
			get
			{
				return _onOffSwitch;
			}
		}

		public VegaEventCodes LastErr
		{
			set
			{
				_lastErr = value;
			}
			get
			{
				return _lastErr;
			}
		}

		public float Current
		{
			set
			{
				_current = value;
			}
			get
			{
				return _current;
			}
		}

        public SETelemetrySystemStatusVega()
        {
            _header = new SETelemetryHeader();
        }

        /// <summary>
        /// Compares the current SETelemetrySystemStatusVega object with the provided one
        /// </summary>
        /// <param name="objToCompare">The object to compare</param>
        /// <returns>True if the two objects are equal or false otherwise</returns>
        public bool Equals(SETelemetrySystemStatusVega objToCompare)
        {
            bool retVal = false;

			// Uses exact float equality, so readings that differ only in the last bit count as
			// different. This overload does not override object.Equals, so collections and
			// object.Equals still compare references.
			retVal =
					objToCompare != null &&
					(
						_vin == objToCompare.Vin &&
						_power == objToCompare.Power &&
						_temp == objToCompare.Temp &&
						_invState == objToCompare.InvState &&
						_onOffSwitch == objToCompare.OnOffSwitch &&
						_lastErr == objToCompare.LastErr &&
						_current == objToCompare.Current
					);
            return retVal;
        }

        /// <summary>
        /// Updates the current SETelemetrySystemStatusVega object fields
        /// with the incoming status.
        /// </summary>
        public void Update(SETelemetrySystemStatusVega status)
        {
            // A null status throws at status.Header before any field is assigned. A throw part-way
            // through keeps the fields already copied and leaves the rest unchanged, and the
            // caller is not told.
            try
            {
                //
                // Copy the header
                //
                Header.Update(status.Header);

                //
                // Systems' fields
                //
                this.Vin = status.Vin;
                this.Power = status.Power;
                this.Temp = status.Temp;
                // Timer is copied even though Equals ignores it, so an update can change Timer
                // while Equals still returns true against the old state.
                this.Timer = status.Timer;
                this.InvState = status.InvState;
                this.OnOffSwitch = status.OnOffSwitch;
                this.LastErr = status.LastErr;
                this.Current = status.Current;
            }
            catch
            {
            }
        }
    }
}
