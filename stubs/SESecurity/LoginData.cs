/*
 * Stand-in for the sign-in library: one login request and its outcome. A new request is not
 * successful and holds the level the user starts from; a query of LoginItem answers with a new
 * LoginData that says whether it succeeded and which level it attained.
 */
namespace SESecurity
{
    public class LoginData
    {
        private readonly LoginCredentials _credentials;
        private readonly string _password;
        private readonly AccessLevels _levelAttained;
        private readonly bool _successful;

        public LoginCredentials Credentials
        {
            get { return _credentials; }
        }

        /// <summary>
        /// The level the query granted, or the starting level when it failed.
        /// </summary>
        public AccessLevels LevelAttained
        {
            get { return _levelAttained; }
        }

        public bool Successful
        {
            get { return _successful; }
        }

        internal string Password
        {
            get { return _password; }
        }

        public LoginData(LoginCredentials credentials, string password, AccessLevels startingLevel)
            : this(credentials, password, startingLevel, false)
        {
        }

        internal LoginData(LoginCredentials credentials, string password, AccessLevels levelAttained, bool successful)
        {
            _credentials = credentials;
            _password = password;
            _levelAttained = levelAttained;
            _successful = successful;
        }
    }
}
