/*
 * Stand-in for the sign-in library: who asks to log in. UserName is the text the user typed. The
 * domain and device ID (its parts around the first hyphen) and the request time are taken as the
 * program passes them; the accounts file of this stand-in is looked up by user name alone.
 */
using System;

namespace SESecurity
{
    public class LoginCredentials
    {
        private readonly string _userName;

        public string UserName
        {
            get { return _userName; }
        }

        public LoginCredentials(string userId, string domain, string deviceId, DateTime requestTime)
        {
            _userName = userId;
        }
    }
}
