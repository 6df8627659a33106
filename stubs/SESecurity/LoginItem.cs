/*
 * Stand-in for the sign-in library: the sign-in service and the level rules. Each credential query
 * looks the user name and password up in a plain accounts file named by the environment variable
 * SESECURITY_ACCOUNTS, one account a line: user, password, level name (a name of AccessLevels),
 * separated by commas. A query succeeds only for an account of the level it is for. No file is
 * shipped: with the variable unset or the file missing, every login is refused.
 */
using System;
using System.IO;

namespace SESecurity
{
    public class LoginItem
    {
        /// <summary>
        /// Environment variable that names the accounts file.
        /// </summary>
        public const string ACCOUNTS_FILE_VARIABLE = "SESECURITY_ACCOUNTS";

        /// <summary>
        /// Technician user name that is not bound to one device.
        /// </summary>
        private const string ALL_DEVICES_USER_NAME = "FFFFFFFF-FF";

        private readonly AccessLevels _startingLevel;

        /// <summary>
        /// Whether an admin login may be checked without the sign-in service. This stand-in always
        /// checks the local accounts file, so the value changes nothing.
        /// </summary>
        public bool ShouldValidateAdminOffline { get; set; }

        public LoginItem(AccessLevels startingLevel)
        {
            _startingLevel = startingLevel;
        }

        #region Queries
        /// <summary>
        /// Asks for the technician level, or for the advanced technician level when
        /// isAdvancedTechnician is true.
        /// </summary>
        public LoginData QuerryCredentialsTechnician(LoginData loginData, bool isAdvancedTechnician)
        {
            return Querry(loginData, isAdvancedTechnician ? AccessLevels.AdvancedToechnician : AccessLevels.Technician);
        }

        public LoginData QuerryCredentialsAdmin(LoginData loginData)
        {
            return Querry(loginData, AccessLevels.MasterAccess);
        }

        public LoginData QuerryCredentialsAdminApps(LoginData loginData)
        {
            return Querry(loginData, AccessLevels.AdminWebApps);
        }

        /// <summary>
        /// Grants the level when it is above the starting level and the accounts file holds this
        /// user name and password for exactly that level; otherwise the answer is unsuccessful and
        /// keeps the starting level.
        /// </summary>
        private LoginData Querry(LoginData loginData, AccessLevels level)
        {
            if (loginData == null || loginData.Credentials == null)
            {
                return null;
            }

            bool successful = level > _startingLevel && IsAccountListed(loginData.Credentials.UserName, loginData.Password, level);
            return new LoginData(loginData.Credentials, loginData.Password, successful ? level : _startingLevel, successful);
        }

        /// <summary>
        /// User names compare without regard to case, passwords exactly. Lines that do not hold
        /// three fields or a known level name are skipped.
        /// </summary>
        private static bool IsAccountListed(string userName, string password, AccessLevels level)
        {
            string accountsFile = Environment.GetEnvironmentVariable(ACCOUNTS_FILE_VARIABLE);
            if (string.IsNullOrEmpty(accountsFile) || !File.Exists(accountsFile) || string.IsNullOrEmpty(userName))
            {
                return false;
            }

            foreach (string line in File.ReadAllLines(accountsFile))
            {
                string[] fields = line.Split(',');
                AccessLevels accountLevel;
                if (fields.Length == 3 &&
                    string.Equals(fields[0].Trim(), userName, StringComparison.OrdinalIgnoreCase) &&
                    fields[1].Trim() == password &&
                    Enum.TryParse(fields[2].Trim(), out accountLevel) && accountLevel == level)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Level Rules
        /// <summary>
        /// Master and web-app admin logins, and the technician user name that is bound to no
        /// device, hold for every product; any other login belongs to one product.
        /// </summary>
        public static bool IsAccessLevelForAllDevices(AccessLevels level, string userName)
        {
            return level >= AccessLevels.MasterAccess || (level > AccessLevels.LEVEL_GUEST && ALL_DEVICES_USER_NAME.Equals(userName));
        }

        /// <summary>
        /// Every level, guest included, is at least the lowest.
        /// </summary>
        public static bool IsAtLeastLowest(AccessLevels level)
        {
            return level >= AccessLevels.LEVEL_GUEST;
        }

        public static bool IsLowestAccess(AccessLevels level)
        {
            return level == AccessLevels.LEVEL_GUEST;
        }

        /// <summary>
        /// With shouldCountHigherLevels every level from technician up counts; without it only the
        /// two technician levels do.
        /// </summary>
        public static bool IsAtLeastTech(AccessLevels level, bool shouldCountHigherLevels)
        {
            return shouldCountHigherLevels ? level >= AccessLevels.Technician : (level == AccessLevels.Technician || level == AccessLevels.AdvancedToechnician);
        }

        public static bool IsAtLeastMasterAccess(AccessLevels level)
        {
            return level >= AccessLevels.MasterAccess;
        }

        /// <summary>
        /// The levels of the maker's own staff: technician and above.
        /// </summary>
        public static bool IsAtLeastSEAccess(AccessLevels level)
        {
            return level >= AccessLevels.Technician;
        }
        #endregion
    }
}
