/*
 * XML document rooted at DigitalBoardReplacementData. It stores a software version, a matching
 * Portia id, a Polestar mode and an array of SEParam. FullFilePath lives only in memory, and every
 * value starts as null or 0 until set.
 */
using System;
using System.Xml.Serialization;

using SelvaVio.Records.Parameter;

using BellaZa.Common;

namespace SelvaVio.Records.Reports
{

    [Serializable]
    [XmlRoot("DigitalBoardReplacementData")]
    public class DigitalBoardReplacementData
    {
        /// <summary>
        /// Marked XmlIgnore, so it is neither written nor restored.
        /// </summary>
        [XmlIgnore]
        public string FullFilePath
        {
            get { return _fullFilePath; }
            set { _fullFilePath = value; }
        }

        [XmlElement("SoftwareVersion")]
        public SWVersion SWVersion
        {
            get { return _swVersion; }
            set { _swVersion = value; }
        }

        [XmlElement("MatchingPortiaID")]
        public uint MatchingPortiaID
        {
            get { return _matchingPortiaID; }
            set { _matchingPortiaID = value; }
        }

        [XmlElement("PolestarMode")]
        public uint PolestarMode
        {
            get { return _polestarMode; }
            set { _polestarMode = value; }
        }

        /// <summary>
        /// Serialized as a Parameters element with one child element per SEParam.
        /// </summary>
        [XmlArray("Parameters")]
        public SEParam[] Parameters
        {
            get { return _params; }
            set { _params = value; }
        }
        
        private string      _fullFilePath;
        private SWVersion   _swVersion;
        private uint        _matchingPortiaID;
        private uint        _polestarMode;
        private SEParam[]   _params;

        public DigitalBoardReplacementData() { }
    }
}
