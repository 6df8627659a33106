/*
 * Holds a TCP address and port, both kept as strings and written to XML as TcpIP and TcpPort
 * elements; they start empty.
 */
using System;
using System.Xml.Serialization;

namespace ConfigurationTool.Src.Data
{
    [Serializable]
    public class TCPConnectionData
    {
        private string _tcpIp = "";
        private string _tcpPort = "";

        [XmlElement("TcpIP")]
        public string TcpIP
        {
            get { return _tcpIp; }
            set { _tcpIp = value; }
        }

        [XmlElement("TcpPort")]
        public string TcpPort
        {
            get { return _tcpPort; }
            set { _tcpPort = value; }
        }

        public TCPConnectionData() { }

        /// <summary>Copy constructor</summary>
        public TCPConnectionData(TCPConnectionData connData)
        {
            // A null source keeps both values empty. The port is read from the source's field
            // directly, which gives the same result as the property.
            if (connData != null)
            {
                _tcpIp = connData.TcpIP;
                _tcpPort = connData._tcpPort;
            }
        }

    }

}
