/*
 * Stand-in for the sign-in library: the level a user holds together with the user name and
 * password that gave it. The program keeps one for the tool and one per product.
 */
namespace SESecurity
{
    public class AccessLevelData
    {
        private AccessLevels _accessLevel = AccessLevels.LEVEL_GUEST;
        private string _userName = "";
        private string _password = "";

        public AccessLevels AccessLevel
        {
            get { return _accessLevel; }
            set { _accessLevel = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Guest with an empty user name and password.
        /// </summary>
        public AccessLevelData()
        {
        }

        public AccessLevelData(AccessLevels accessLevel, string userName, string password)
        {
            _accessLevel = accessLevel;
            _userName = userName;
            _password = password;
        }

        /// <summary>Copy constructor; a null source gives a guest.</summary>
        public AccessLevelData(AccessLevelData accessLevelData)
        {
            if (accessLevelData != null)
            {
                _accessLevel = accessLevelData.AccessLevel;
                _userName = accessLevelData.UserName;
                _password = accessLevelData.Password;
            }
        }
    }
}
