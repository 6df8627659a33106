/*
 * Checks that ConnectionData turns the settings of the selected connection type into
 * ConnectionParams. For serial, TCP and port replicator, the parameter types must fit a
 * constructor of the named connection class. A new or half-filled object gives null instead.
 */
using ConfigurationTool.Src.Data;
using ObneVia.Connections;
using ObneVia.Connections.Types;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class ConnectionDataTests
    {
        [Fact]
        public void EachTypeGivesParamsThatFitItsConnectionConstructor()
        {
            // All three settings groups are filled once and only SelectedConnectionType changes
            // between calls, so each call must read just the group of the selected type.
            ConnectionData data = new ConnectionData();
            data.SelectedSerialConnectionData.COMPort = "/dev/ttyUSB0";
            data.SelectedSerialConnectionData.BaudRate = "115200";
            data.SelectedSerialConnectionData.Parity = "0";
            data.SelectedSerialConnectionData.DataBits = "8";
            data.SelectedTCPConnectionData.TcpIP = "127.0.0.1";
            data.SelectedTCPConnectionData.TcpPort = "5000";
            data.SelectedPRConnectionData.ReplicatorAddress = "127.0.0.1";
            data.SelectedPRConnectionData.ReplicatorPort = "5001";
            // The board ID is given as decimal text and checked below as a number.
            data.SelectedPRConnectionData.ReplicatorCommBoardID = "38";

            data.SelectedConnectionType = ConnectionData.ConnectionType.SERIAL;
            ConnectionParams serial = data.GetConnectionParameters();
            data.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
            ConnectionParams tcp = data.GetConnectionParameters();
            data.SelectedConnectionType = ConnectionData.ConnectionType.PORT_REPLICATOR;
            ConnectionParams pr = data.GetConnectionParameters();

            // CommManager finds the connection's constructor by the parameters' runtime types.
            Assert.NotNull(typeof(SerialConnection).GetConstructor(serial.ParameterTypes));
            // ConnectionType names the class to build; it is checked apart from the constructor
            // lookup.
            Assert.Equal(typeof(SerialConnection), serial.ConnectionType);
            Assert.NotNull(typeof(TCPConnection).GetConstructor(tcp.ParameterTypes));
            Assert.Equal(typeof(TCPConnection), tcp.ConnectionType);
            Assert.NotNull(typeof(PortReplicatorConnection).GetConstructor(pr.ParameterTypes));
            Assert.Equal(typeof(PortReplicatorConnection), pr.ConnectionType);
            // The third port-replicator parameter is the ID text "38" parsed to the uint 38.
            Assert.Equal(38u, pr.Parameters[2]);
        }

        [Fact]
        public void IncompleteDataGivesNoParams()
        {
            ConnectionData data = new ConnectionData();
            // A new ConnectionData with nothing filled in gives null rather than parameters.
            Assert.Null(data.GetConnectionParameters());

            data.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
            data.SelectedTCPConnectionData.TcpIP = "127.0.0.1";
            // With TCP selected, an address without a port is still incomplete, so the result
            // stays null.
            Assert.Null(data.GetConnectionParameters());
        }
    }
}
