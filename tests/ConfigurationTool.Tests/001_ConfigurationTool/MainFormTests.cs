/*
 * The main window as the program starts it: shown offline once the data is loaded, then connected
 * to the device stand-in through its Connect button and the connection dialog, listing the master
 * and its slave, showing the tabs the access level allows, and switching to the slave.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.Screens;
using DeviceStandIn;
using SelvaVio.Devices;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.MainFormTests
{
    /// <summary>
    /// The main window drives the one DataManager, so these tests run apart from the others.
    /// </summary>
    [CollectionDefinition("MainForm", DisableParallelization = true)]
    public class MainFormCollection
    {
    }

    /// <summary>
    /// One main window for all the tests, as the program has: every window made subscribes to the
    /// DataManager for good. Loaded and shown as Program starts it.
    /// </summary>
    public class MainFormFixture : IDisposable
    {
        public MainForm Form { get; private set; }

        public MainFormFixture()
        {
            DataManager.Instance.LoadData();
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Takes the handlers of the window and of the views in it off the DataManager's events,
        /// then closes it, so a closed window neither answers nor, by throwing, cuts off the
        /// events of the tests that run after these.
        /// </summary>
        public void Dispose()
        {
            foreach (FieldInfo field in typeof(DataManager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                Delegate handlers = (Delegate)field.GetValue(DataManager.Instance);
                foreach (Delegate handler in handlers == null ? new Delegate[0] : handlers.GetInvocationList().Where(h => h.Target is Control && ((Control)h.Target).FindForm() == Form))
                {
                    handlers = Delegate.Remove(handlers, handler);
                }
                field.SetValue(DataManager.Instance, handlers);
            }
            Form.Close();
        }
    }

    [Collection("MainForm")]
    public class MainFormTests : IClassFixture<MainFormFixture>, IDisposable
    {
        private readonly StandInServer _server = DeviceStandIn.Program.CreateServer(DeviceType.VENUS);
        private readonly MainForm _form;
        private readonly DataManager _dm = DataManager.Instance;

        public MainFormTests(MainFormFixture fixture)
        {
            _form = fixture.Form;
            _server.Start(0);
        }

        /// <summary>
        /// Disconnects through the Connect button, which reads Disconnect while connected.
        /// </summary>
        public void Dispose()
        {
            if (_dm.IsConnected())
            {
                Click("pbTopBarMiddleMainConnect");
            }
            _dm.AccessLevelData = new AccessLevelData();
            _server.Dispose();
        }

        private void Click(string pictureBoxName)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<PictureBox>(pictureBoxName), new object[] { EventArgs.Empty });
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The names of the pages a tab control shows, in name order.
        /// </summary>
        private static string[] PageNames(TabControl tbc)
        {
            return tbc.TabPages.Cast<TabPage>().Select(page => page.Name).OrderBy(name => name).ToArray();
        }

        /// <summary>
        /// Clicks Connect at the given level and confirms the connection dialog, which shows the
        /// settings last used: TCP to the stand-in.
        /// </summary>
        private void Connect(AccessLevels level)
        {
            _dm.AccessLevelData = new AccessLevelData(level, "", "");
            ConnectionData last = new ConnectionData();
            last.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
            last.SelectedTCPConnectionData.TcpIP = "127.0.0.1";
            last.SelectedTCPConnectionData.TcpPort = _server.Port.ToString();
            _dm.UserSettings.LastConnectionData = last;
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += (sender, e) =>
                {
                    foreach (ConnectionForm dialog in Application.OpenForms.OfType<ConnectionForm>().Where(f => f.Visible).ToList())
                    {
                        timer.Stop();
                        ((Button)dialog.Controls.Find("btnConnectionFormConnect", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                Click("pbTopBarMiddleMainConnect");
            }
        }

        [Fact]
        public void StartShowsTheOfflineWindowInItsLanguage()
        {
            Assert.Equal(string.Format("{0} v{1}.{2} BETA", _dm.Dictionary["MainForm"], _dm.ApplicationVersion.Major, _dm.ApplicationVersion.Minor), _form.Text);
            Assert.NotEqual("MainForm", _dm.Dictionary["MainForm"]);
            Assert.Equal(_dm.Dictionary["connectionStatusOffline"], Find<Label>("lblTopBarMiddleMainStatusValue").Text);
            Assert.False(Find<TabControl>("tbcMain").Visible);
            Assert.True(_form.Visible);
        }

        [Fact]
        public void ConnectListsMasterAndSlaveAndShowsTheTabsMasterAccessAllows()
        {
            Connect(AccessLevels.MasterAccess);

            DataGridView list = Find<DataGridView>("dgvDeviceList");
            Assert.Equal(2, list.Rows.Count);
            Assert.StartsWith(string.Format("{0:X8}-", DeviceStandIn.Program.MASTER_ID), (string)list.Rows[0].Cells[2].Value);
            Assert.Equal(new[] { "Single phase inverter", "(" + _dm.Dictionary["deviceListMasterTag"] + ")" },
                         ((string)list.Rows[0].Cells[2].Value).Split('\n').Skip(1));
            Assert.StartsWith(string.Format("{0:X8}-", DeviceStandIn.Program.SLAVE_ID), (string)list.Rows[1].Cells[2].Value);
            Assert.Equal(_dm.Dictionary["connectionStatusOnline"], Find<Label>("lblTopBarMiddleMainStatusValue").Text);
            Assert.True(Find<TabControl>("tbcMain").Visible);
            Assert.Equal(new[] { "tpDeviceDataBoardParams", "tpDeviceDataGridParams", "tpDeviceDataOptimizerData", "tpDeviceDataSystemInfo", "tpDeviceDataTools", "tpDeviceDataUnifiedAccessControl" },
                         PageNames(Find<TabControl>("tbcMain")));
            Assert.Equal(new[] { "tpDeviceDataToolsAdvancedTechTools", "tpDeviceDataToolsBoardReplacement", "tpDeviceDataToolsCommTest", "tpDeviceDataToolsFirmwareUpgrade" },
                         PageNames(Find<TabControl>("tbcTools")));
        }

        [Fact]
        public void SelectingTheSlaveRowSwitchesToTheSlave()
        {
            Connect(AccessLevels.MasterAccess);

            DataGridView list = Find<DataGridView>("dgvDeviceList");
            list.CurrentCell = list.Rows[1].Cells[2];

            Assert.Equal(1, _dm.SelectedProductIndex);
            Assert.Equal(DeviceStandIn.Program.SLAVE_ID, _dm.GetSelectedProduct().CommBoard.ID);
            Assert.True(list.Rows[1].Selected);
            Assert.False(Find<Button>("btnStatusDeviceListRefresh").Enabled);
        }

        [Fact]
        public void RefreshDropsTheMasterAndTechnicianTabsBelowTheirLevel()
        {
            Connect(AccessLevels.MasterAccess);
            _dm.GetSelectedProduct().AccessLevelData = new AccessLevelData(AccessLevels.LEVEL_GUEST, "", "");

            Click("pbTopBarMiddleMainRefresh");

            Assert.Equal(new[] { "tpDeviceDataGridParams", "tpDeviceDataOptimizerData", "tpDeviceDataSystemInfo", "tpDeviceDataTools" },
                         PageNames(Find<TabControl>("tbcMain")));
            Assert.DoesNotContain("tpDeviceDataToolsAdvancedTechTools", PageNames(Find<TabControl>("tbcTools")));
        }

        [Fact]
        public void RefreshOfTheRibbonBarRewritesTheDeviceRows()
        {
            Connect(AccessLevels.MasterAccess);
            DataGridView list = Find<DataGridView>("dgvDeviceList");
            list.Rows[0].Cells[2].Value = "";

            typeof(MainForm).GetMethod("boardReplacementView_OnNotifyRefreshRequired", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_form, new object[] { new[] { ScreenName.SE_RIBBON_BAR, ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS } });

            Assert.StartsWith(string.Format("{0:X8}-", DeviceStandIn.Program.MASTER_ID), (string)list.Rows[0].Cells[2].Value);
        }
    }
}
