using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices;
using DeviceStandIn;
using SelvaVio.Devices;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class DataManagerConnectTests
    {
        [Fact]
        public void ConnectOverTcpBuildsTheSingleInverterWithItsSlaveAndDisconnectClearsThem()
        {
            using (StandInServer standIn = Program.CreateServer(DeviceType.VENUS))
            {
                // The port actually used is read back from standIn.Port when the TCP settings are
                // filled in.
                standIn.Start(0);
                ConnectionData connectionData = new ConnectionData();
                connectionData.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
                connectionData.SelectedTCPConnectionData.TcpIP = "127.0.0.1";
                connectionData.SelectedTCPConnectionData.TcpPort = standIn.Port.ToString();
                DataManager dm = DataManager.Instance;
                try
                {
                    Assert.True(dm.Connect(connectionData));

                    Assert.IsType<Inverter1Phase>(dm.GetConnectedProduct());
                    Assert.Equal(0, dm.SelectedProductIndex);
                    Assert.Equal(2, dm.Products.Count);
                    Assert.Equal(Program.SLAVE_ID, dm.Products[1].CommBoard.ID);
                }
                finally
                {
                    // Disconnect runs in finally because DataManager is shared, so a failed assert
                    // must not leave it connected for later tests.
                    dm.Disconnect();
                }

                Assert.False(dm.IsConnected());
                Assert.Empty(dm.Products);
                Assert.Equal(AccessLevels.LEVEL_GUEST, dm.AccessLevelData.AccessLevel);
            }
        }
    }
}
