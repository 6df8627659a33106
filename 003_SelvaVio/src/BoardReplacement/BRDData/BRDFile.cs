/*
 * Holds the data kept for a board replacement: the comm board's ID, its Polestar mode, the
 * software version the data came from, the replacement's device type, parameter values and daily
 * energy data. The XML serializer writes only these six properties. The two live board objects are
 * marked XmlIgnore and exist only in memory.
 */
namespace SelvaVio.BoardReplacement.BRDData
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using SelvaVio.Devices;
    using BellaZa.Common;

    #endregion

    [Serializable]
    [XmlRootAttribute("BRDFile")]
    public class BRDFile
    {
        #region Private Fields

        UInt32 _commBoardID = 0;

        /// <summary>
        /// Until set, the mode is UNKNOWN and the device type is COUNT rather than a real type.
        /// </summary>
        POLESTAR_MODE _polestarMode = POLESTAR_MODE.UNKNOWN;

        SWVersion _deviceVersionOfDataStored = null;
        DeviceType _replacementSoftwareType = DeviceType.COUNT;
        /// <summary>
        /// Both lists start null, not empty, so code that reads them must check for null before
        /// iterating.
        /// </summary>
        List<BRDParameterData> _paramDataList = null;
        List<BRDEnergyData> _dailyEnergyData = null;
        SEPortia _commBoard = null;
        SEDSP _dspBoard = null;
        #endregion //Private Fields

        #region Public Properties

        [XmlElement("CommBoardID")]
        public UInt32 CommBoardID
        {
            get { return _commBoardID; }
            set { _commBoardID = value; }
        }

        [XmlElement("PolestarMode")]
        public POLESTAR_MODE PolestarMode
        {
            get { return _polestarMode; }
            set { _polestarMode = value; }
        }

        [XmlElement("DeviceVersionOfDataStored")]
        public SWVersion DeviceVersionOfDataStored
        {
            get { return _deviceVersionOfDataStored; }
            set { _deviceVersionOfDataStored = value; }
        }

        [XmlElement("ReplacementSoftwareType")]
        public DeviceType ReplacementSoftwareType
        {
            get { return _replacementSoftwareType; }
            set { _replacementSoftwareType = value; }
        }

        [XmlArray("ParameterDataList")]
        public List<BRDParameterData> ParameterDataList
        {
            get { return _paramDataList; }
            set { _paramDataList = value; }
        }

        [XmlArray("DailyEnergyData")]
        public List<BRDEnergyData> DailyEnergyData
        {
            get { return _dailyEnergyData; }
            set { _dailyEnergyData = value; }
        }

        /// <summary>
        /// Not serialized, so after deserialization CommBoard and DSPBoard are null until they are
        /// assigned.
        /// </summary>
        [XmlIgnore]
        public SEPortia CommBoard
        {
            get { return _commBoard; }
            set { _commBoard = value; }
        }

        [XmlIgnore]
        public SEDSP DSPBoard
        {
            get { return _dspBoard; }
            set { _dspBoard = value; }
        }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public BRDFile()
        {
        }

        #endregion //Public Methods
    }

}
