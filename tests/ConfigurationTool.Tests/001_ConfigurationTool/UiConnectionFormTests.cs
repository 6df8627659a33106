/*
 * The connection dialog offers each link by the user's access level: serial to a guest, TCP
 * only from master access.
 */
using System.Linq;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.Screens;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.UiTests
{
    [Collection("UiDevice")]
    public class UiConnectionFormTests
    {
        private static string[] OfferedConnections(AccessLevels level)
        {
            // Manual serial: the dialog then probes no ports in the background.
            DataManager.Instance.UserSettings.IsSerialConnectionManualByDefault = true;
            using (ConnectionForm form = new ConnectionForm(new AccessLevelData(level, "", ""), new ConnectionData()))
            {
                UiDeviceFixture.AnsweringDialogs(form.Show);
                string[] offered = UiDeviceFixture.Find<ComboBox>(form, "cmbConnectionFormConnectionType").Items.Cast<string>().ToArray();
                form.Close();
                return offered;
            }
        }

        [Fact]
        public void SerialIsOfferedToAGuestAndTcpOnlyFromMasterAccess()
        {
            string serial = DataManager.Instance.Dictionary["CONNECTION_SERIAL"];
            string tcp = DataManager.Instance.Dictionary["CONNECTION_TCP"];

            Assert.Equal(new[] { serial }, OfferedConnections(AccessLevels.LEVEL_GUEST));
            Assert.DoesNotContain(tcp, OfferedConnections(AccessLevels.AdvancedToechnician));
            Assert.Contains(tcp, OfferedConnections(AccessLevels.MasterAccess));
        }
    }
}
