/*
 * The connection dialog offers each link by the user's access level: serial to a guest, TCP
 * only from master access; a port replicator's board ID comes back as it was typed.
 */
using System.Linq;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.Screens;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.UiTests
{
    /// <summary>
    /// Sharing the "UiDevice" collection keeps these tests from running in parallel with the other
    /// UI tests, which use the same DataManager.Instance.
    /// </summary>
    [Collection("UiDevice")]
    public class UiConnectionFormTests
    {
        /// <summary>
        /// Opens the dialog for one access level and returns the texts of its connection-type combo
        /// box in their listed order.
        /// </summary>
        private static string[] OfferedConnections(AccessLevels level)
        {
            // Manual serial: the dialog then probes no ports in the background.
            DataManager.Instance.UserSettings.IsSerialConnectionManualByDefault = true;
            using (ConnectionForm form = new ConnectionForm(new AccessLevelData(level, "", ""), new ConnectionData()))
            {
                // Passing no answers means only message boxes can be answered while the form
                // shows; any other dialog would find the answer queue empty.
                UiDeviceFixture.AnsweringDialogs(form.Show);
                string[] offered = UiDeviceFixture.Find<ComboBox>(form, "cmbConnectionFormConnectionType").Items.Cast<string>().ToArray();
                // The form is closed before the using block disposes it, once the items have been
                // copied into the array.
                form.Close();
                return offered;
            }
        }

        [Fact]
        public void SerialIsOfferedToAGuestAndTcpOnlyFromMasterAccess()
        {
            // Both texts come from the dictionary, so the assertions hold in whichever language is
            // loaded.
            string serial = DataManager.Instance.Dictionary["CONNECTION_SERIAL"];
            string tcp = DataManager.Instance.Dictionary["CONNECTION_TCP"];

            // A guest is offered exactly one entry, the serial connection.
            Assert.Equal(new[] { serial }, OfferedConnections(AccessLevels.LEVEL_GUEST));
            Assert.DoesNotContain(tcp, OfferedConnections(AccessLevels.AdvancedToechnician));
            // The level name is used as the enum spells it.
            Assert.Contains(tcp, OfferedConnections(AccessLevels.MasterAccess));
        }

        [Fact]
        public void ReplicatorBoardIdComesBackInHexOnTheNextConnect()
        {
            // Manual serial is set again, because this test does not go through
            // OfferedConnections.
            DataManager.Instance.UserSettings.IsSerialConnectionManualByDefault = true;
            AccessLevelData access = new AccessLevelData(AccessLevels.MasterAccess, "", "");
            ConnectionData stored;
            using (ConnectionForm form = new ConnectionForm(access, new ConnectionData()))
            {
                UiDeviceFixture.AnsweringDialogs(form.Show);
                // The port replicator type is selected by its dictionary text, which shows its
                // fields.
                UiDeviceFixture.Find<ComboBox>(form, "cmbConnectionFormConnectionType").SelectedItem = DataManager.Instance.Dictionary["CONNECTION_PR"];
                UiDeviceFixture.Find<TextBox>(form, "txtConnectionFormPortReplicatorReplicatorAddress").Text = "127.0.0.1";
                UiDeviceFixture.Find<TextBox>(form, "txtConnectionFormPortReplicatorReplicatorPort").Text = "5000";
                // The board ID is typed as eight hex digits.
                UiDeviceFixture.Find<TextBox>(form, "txtConnectionFormPortReplicatorPortiaID").Text = "07E11A2B";
                UiDeviceFixture.Find<Button>(form, "btnConnectionFormConnect").PerformClick();
                // The data is read after the Connect click and before the form is disposed.
                stored = form.SelectedConnectionData;
            }

            // A second form opens from the stored data, which must fill the fields again so that
            // Connect is enabled without any typing.
            using (ConnectionForm form = new ConnectionForm(access, stored))
            {
                UiDeviceFixture.AnsweringDialogs(form.Show);
                Assert.Equal("07E11A2B", UiDeviceFixture.Find<TextBox>(form, "txtConnectionFormPortReplicatorPortiaID").Text);
                Assert.True(UiDeviceFixture.Find<Button>(form, "btnConnectionFormConnect").Enabled);
                form.Close();
            }
        }
    }
}
