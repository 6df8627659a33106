using System;
using System.IO;
using SESecurity;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class AccessLevelTests
    {
        [Fact]
        public void LevelsRiseFromGuestToAdminWebApps()
        {
            // The login loop of the options dialog walks the int values upward, and parameter
            // tables compare them with minimum levels where guest is 0.
            Assert.Equal(0, (int)AccessLevels.LEVEL_GUEST);
            // Technician has to sit above COMMISSION, or IsAtLeastSEAccess (technician and up)
            // would also count the lower levels.
            Assert.True(AccessLevels.COMMISSION < AccessLevels.Technician);
            Assert.True(AccessLevels.Technician < AccessLevels.AdvancedToechnician);
            Assert.True(AccessLevels.AdvancedToechnician < AccessLevels.MasterAccess);
            Assert.True(AccessLevels.MasterAccess < AccessLevels.AdminWebApps);
        }

        [Fact]
        public void LoginIsGrantedOnlyByAnAccountOfTheQueriedLevel()
        {
            LoginData request = new LoginData(new LoginCredentials("admin", "admin", null, DateTime.Now), "secret", AccessLevels.LEVEL_GUEST);
            LoginItem loginItem = new LoginItem(AccessLevels.LEVEL_GUEST);
            // A fresh name under the temp folder, so the file does not exist until it is written
            // below.
            string accounts = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".accounts");
            try
            {
                Environment.SetEnvironmentVariable(LoginItem.ACCOUNTS_FILE_VARIABLE, accounts);
                // The variable names a file that does not exist yet, so the query is refused.
                Assert.False(loginItem.QuerryCredentialsAdmin(request).Successful);

                // Fields are trimmed, so the spaces after the commas still match.
                File.WriteAllText(accounts, "admin, secret, MasterAccess\n");
                LoginData master = loginItem.QuerryCredentialsAdmin(request);
                Assert.True(master.Successful);
                Assert.Equal(AccessLevels.MasterAccess, master.LevelAttained);
                // The listed level must equal the queried one, so a MasterAccess account does not
                // pass an AdminWebApps query.
                Assert.False(loginItem.QuerryCredentialsAdminApps(request).Successful);
            }
            finally
            {
                // Clearing the variable leaves every later login in this process refused.
                // File.Delete does not throw when the file was never written.
                Environment.SetEnvironmentVariable(LoginItem.ACCOUNTS_FILE_VARIABLE, null);
                File.Delete(accounts);
            }
        }
    }
}
