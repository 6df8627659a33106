/*
 * Holds a port replicator's address and port and the ID of the comm board to reach through it,
 * all kept as strings (the ID in decimal) and written to XML as elements named like the
 * properties; they start empty.
 */
using System;
using System.Xml.Serialization;

namespace ConfigurationTool.Src.Data
{
    [Serializable]
    public class PRConnectionData
    {
        private string _replicatorAddress = "";
        private string _replicatorPort = "";
        private string _replicatorCommBoardID = "";

        [XmlElement("ReplicatorAddress")]
        public string ReplicatorAddress
        {
            get { return _replicatorAddress; }
            set { _replicatorAddress = value; }
        }

        [XmlElement("ReplicatorPort")]
        public string ReplicatorPort
        {
            get { return _replicatorPort; }
            set { _replicatorPort = value; }
        }

        /// <summary>
        /// The comm board ID as a decimal number, e.g. "38" for board 0x26.
        /// </summary>
        [XmlElement("ReplicatorCommBoardID")]
        public string ReplicatorCommBoardID
        {
            get { return _replicatorCommBoardID; }
            set { _replicatorCommBoardID = value; }
        }

        public PRConnectionData() { }

        /// <summary>Copy constructor</summary>
        public PRConnectionData(PRConnectionData connData)
        {
            // A null source keeps all three values empty.
            if (connData != null)
            {
                _replicatorAddress = connData.ReplicatorAddress;
                _replicatorPort = connData.ReplicatorPort;
                _replicatorCommBoardID = connData.ReplicatorCommBoardID;
            }
        }
    }
}
