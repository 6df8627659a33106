/*
 * Holds serial link settings as strings plus a Manual flag, written to XML under element names
 * that match the properties. The list of available COM ports is kept alongside but left out of the
 * XML, so after loading it stays null until it is set. The copy constructor gives the clone its
 * own port array.
 */
using System;
using System.Xml.Serialization;

namespace ConfigurationTool.Src.Data
{
    [Serializable]
    public class SerialConnectionData
    {
        private string _comPort="";
        private string _baudRate="";
        private string _parity="";
        private string _dataBits="";
        private bool _manual;
        private string[] _comPorts;

        [XmlElement("COMPort")]
        public string COMPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        [XmlElement("BaudRate")]
        public string BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        [XmlElement("Parity")]
        public string Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        [XmlElement("DataBits")]
        public string DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        [XmlElement("Manual")]
        public bool Manual
        {
            get { return _manual; }
            set { _manual = value; }
        }

        /// <summary>
        /// Left out of XML and null by default.
        /// </summary>
        [XmlIgnore]
        public string[] COMPorts
        {
            get { return _comPorts; }
            set { _comPorts = value; }
        }

        public SerialConnectionData() { }

        /// <summary>Copy constructor</summary>
        public SerialConnectionData(SerialConnectionData connData)
        {
            // A null source leaves the strings empty, Manual false and the port list null.
            if (connData != null)
            {
                _comPort = connData.COMPort;
                _baudRate = connData.BaudRate;
                _parity = connData.Parity;
                _dataBits = connData.DataBits;
                _manual = connData.Manual;
                // A null list stays null; otherwise a new array of the same length is filled, so
                // changing elements in one copy does not affect the other.
                if (connData.COMPorts != null)
                {
                    int numOfEl = connData.COMPorts.Length;
                    _comPorts = new string[numOfEl];
                    Array.Copy(connData._comPorts, _comPorts, numOfEl);
                }
            }
        }
    }
}
