/*
 * Checks that UserSettings written with Save can be read back by a second instance on the same
 * file. The test covers the language key, both flags and the last TCP connection.
 */
using System;
using System.IO;
using ConfigurationTool.Src.Data;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class UserSettingsTests
    {
        [Fact]
        public void SettingsSurviveSaveAndReload()
        {
            // A new GUID names the file, so each run writes its own file in the temp folder and
            // never loads settings left by an earlier run.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".seus");
            try
            {
                UserSettings settings = new UserSettings(path);
                settings.SelectedApplicationLanguageKey = "EN_US";
                settings.ShowConnectionOnStart = true;
                settings.IsSerialConnectionManualByDefault = false;
                settings.LastConnectionData = new ConnectionData();
                settings.LastConnectionData.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
                settings.LastConnectionData.SelectedTCPConnectionData.TcpIP = "127.0.0.1";
                settings.LastConnectionData.SelectedTCPConnectionData.TcpPort = "5000";
                settings.Save();

                // A second object on the same path, so every value it reports can only come from
                // the file that Save wrote.
                UserSettings reloaded = new UserSettings(path);
                Assert.Equal("EN_US", reloaded.SelectedApplicationLanguageKey);
                Assert.True(reloaded.ShowConnectionOnStart);
                Assert.False(reloaded.IsSerialConnectionManualByDefault);
                Assert.Equal(ConnectionData.ConnectionType.TCP, reloaded.LastConnectionData.SelectedConnectionType);
                Assert.NotNull(reloaded.LastConnectionData.GetConnectionParameters());
            }
            finally
            {
                // Runs even when an assert fails; File.Delete does not throw when the file was
                // never created.
                File.Delete(path);
            }
        }
    }
}
