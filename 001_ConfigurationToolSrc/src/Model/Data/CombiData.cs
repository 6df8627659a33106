/*
 * Holds combiner box telemetry for a cabinet: one card for the whole unit, a per-string card
 * dictionary keyed by string ID, the assembled-string count and the last RCD trip time.
 * GetStringIDByGeminiStringID maps a GeminiStringIndex back to that dictionary key. CommDataZigBee
 * is a separate holder for a single master flag.
 */
using System.Collections.Generic;
using ConfigurationTool.Src.Model.Devices;

namespace ConfigurationTool.Src.Model.Data
{
    public class CombiData : DeviceData
    {

        private CombiDataCard _combiTelem;
        
        /// <summary>
        /// Telemetry storage for each string connected to GU
        /// </summary>
		private readonly Dictionary<uint, CombiStringDataCard> _stringTelemCards = new Dictionary<uint, CombiStringDataCard>(0);

        private ushort _assembledStrings;

        /// <summary>
        /// Stored as a raw int; no unit is applied here.
        /// </summary>
        private int _lastRCDTripTime;

        #region Properties

        public CombiDataCard CombiTelemetryCard
        {
            get { return _combiTelem; }
            set { _combiTelem = value; }
        }
		/// <summary>
		/// Returns the live dictionary, so callers add and remove cards on it directly; there is no
		/// setter.
		/// </summary>
		public Dictionary<uint, CombiStringDataCard> StringTelemetryCards
		{
            get { return _stringTelemCards; }
		}

        public ushort AssembledStrings
        {
            get { return _assembledStrings; }
            set { _assembledStrings = value; }
        }

        public int LastRCDTripTime
        {
            get
            {
                return _lastRCDTripTime;
            }
            set
            {
                _lastRCDTripTime = value;
            }
        }

        #endregion
        
		#region Methods

		#region C'Tor

		public CombiData(Cabinet cabinet)
			: base(cabinet)
		{
			
		}

		#endregion

		#region Public

        /// <summary>
        /// Scans every card and returns the key of the first one whose GeminiStringIndex matches,
        /// in dictionary enumeration order. It returns -1 for a negative input or when nothing
        /// matches.
        /// </summary>
        public int GetStringIDByGeminiStringID(int geminiStringID)
        {
            int retStringID = -1;

            if(geminiStringID < 0)
            {
                return retStringID;
            }

            foreach (uint stringID in _stringTelemCards.Keys)
            {
                CombiStringDataCard telemetryCard = _stringTelemCards[stringID];
                if (telemetryCard.GeminiStringIndex == geminiStringID)
                {
                    retStringID = (int)stringID;
                    break;
                }
            }

            return retStringID;
        }
		#endregion

		#endregion //Methods

    }

    public class CommDataZigBee
    {
        #region Members

        private bool _master;

        #endregion

        #region Construcots

        public CommDataZigBee()
        {

        }

        #endregion

        #region Propertes 
        public bool Master
        {
            get { return _master; }
            set { _master = value; }
        }
        #endregion
    }
}
