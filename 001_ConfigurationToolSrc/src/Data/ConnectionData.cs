/*
 * The connection the user chose in the connection dialog: its type and the serial, TCP and port
 * replicator settings, each kept whatever the type so the dialog can show them again. UserSettings
 * stores it as XML. GetConnectionParameters turns the settings of the chosen type into the
 * ConnectionParams from which CommManager builds the ObneVia connection.
 */
using System;
using System.Xml.Serialization;
using ObneVia.Connections;
using ObneVia.Connections.Types;

namespace ConfigurationTool.Src.Data
{
    [Serializable]
    public class ConnectionData
    {
        public enum ConnectionType
        {
            NONE,
            SERIAL,
            TCP,
            PORT_REPLICATOR
        }

        private ConnectionType _selectedConnectionType = ConnectionType.NONE;
        private SerialConnectionData _selectedSerialConnectionData = new SerialConnectionData();
        private TCPConnectionData _selectedTCPConnectionData = new TCPConnectionData();
        private PRConnectionData _selectedPRConnectionData = new PRConnectionData();

        [XmlElement("SelectedConnectionType")]
        public ConnectionType SelectedConnectionType
        {
            get { return _selectedConnectionType; }
            set { _selectedConnectionType = value; }
        }

        [XmlElement("SerialConnectionData")]
        public SerialConnectionData SelectedSerialConnectionData
        {
            get { return _selectedSerialConnectionData; }
            set { _selectedSerialConnectionData = value; }
        }

        /// <summary>
        /// The setter is there for the XML reader; the tool fills the object it gets.
        /// </summary>
        [XmlElement("TCPConnectionData")]
        public TCPConnectionData SelectedTCPConnectionData
        {
            get { return _selectedTCPConnectionData; }
            set { _selectedTCPConnectionData = value; }
        }

        /// <summary>
        /// The setter is there for the XML reader; the tool fills the object it gets.
        /// </summary>
        [XmlElement("PRConnectionData")]
        public PRConnectionData SelectedPRConnectionData
        {
            get { return _selectedPRConnectionData; }
            set { _selectedPRConnectionData = value; }
        }

        public ConnectionData() { }

        /// <summary>Copy constructor; the copy gets its own serial, TCP and replicator data.</summary>
        public ConnectionData(ConnectionData connData)
        {
            // A null source gives the same empty data as the parameterless constructor.
            if (connData != null)
            {
                _selectedConnectionType = connData.SelectedConnectionType;
                _selectedSerialConnectionData = new SerialConnectionData(connData.SelectedSerialConnectionData);
                _selectedTCPConnectionData = new TCPConnectionData(connData.SelectedTCPConnectionData);
                _selectedPRConnectionData = new PRConnectionData(connData.SelectedPRConnectionData);
            }
        }

        /// <summary>
        /// Empties the data in place: type NONE and empty settings of every kind.
        /// </summary>
        public void Clear()
        {
            _selectedConnectionType = ConnectionType.NONE;
            _selectedSerialConnectionData = new SerialConnectionData();
            _selectedTCPConnectionData = new TCPConnectionData();
            _selectedPRConnectionData = new PRConnectionData();
        }

        /// <summary>
        /// Builds the parameters for the selected type, in the order and types the connection
        /// constructors take: serial (port, baud rate, parity, data bits), TCP (address, port),
        /// port replicator (address, port, comm board ID), numbers as uint. Returns null for type
        /// NONE and when a value is missing or is not a number.
        /// </summary>
        public ConnectionParams GetConnectionParameters()
        {
            ConnectionParams connectionParams = null;
            uint first, second, third;
            switch (_selectedConnectionType)
            {
                case ConnectionType.SERIAL:
                    SerialConnectionData serial = _selectedSerialConnectionData;
                    if (serial != null && !string.IsNullOrEmpty(serial.COMPort) &&
                        uint.TryParse(serial.BaudRate, out first) && uint.TryParse(serial.Parity, out second) && uint.TryParse(serial.DataBits, out third))
                    {
                        connectionParams = new ConnectionParams(ConnectionParams.CONNECTION_TYPE_SERIAL, false, typeof(SerialConnection), serial.COMPort, first, second, third);
                    }
                    break;

                case ConnectionType.TCP:
                    TCPConnectionData tcp = _selectedTCPConnectionData;
                    if (tcp != null && !string.IsNullOrEmpty(tcp.TcpIP) && uint.TryParse(tcp.TcpPort, out first))
                    {
                        connectionParams = new ConnectionParams(ConnectionParams.CONNECTION_TYPE_TCP, false, typeof(TCPConnection), tcp.TcpIP, first);
                    }
                    break;

                case ConnectionType.PORT_REPLICATOR:
                    PRConnectionData pr = _selectedPRConnectionData;
                    if (pr != null && !string.IsNullOrEmpty(pr.ReplicatorAddress) &&
                        uint.TryParse(pr.ReplicatorPort, out first) && uint.TryParse(pr.ReplicatorCommBoardID, out second))
                    {
                        connectionParams = new ConnectionParams(ConnectionParams.CONNECTION_TYPE_PORT_REPLICATED, true, typeof(PortReplicatorConnection), pr.ReplicatorAddress, first, second);
                    }
                    break;
            }

            return connectionParams;
        }
    }
}
