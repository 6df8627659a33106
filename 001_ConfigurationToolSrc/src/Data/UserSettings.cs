/*
 * The user's settings, kept across starts in one XML file whose path is given to the constructor:
 * the last login time with the result of the clock check made against it, the application
 * language, whether the connection dialog opens at start and starts in manual serial mode, and
 * the last connection the user chose. The constructor reads the file when it exists; Save writes
 * everything back to it.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ConfigurationTool.Src.Data
{
    [Serializable]
    [XmlRoot("UserSettings")]
    public class UserSettings
    {
        #region Fields

        /// <summary>
        /// The file read by the constructor and written by Save; it is left out of the XML.
        /// </summary>
        private string _dataPath;

        private DateTime _loginTime = DateTime.MinValue;
        private bool _wasTimeCheckSuccessfulOnLogin = true;
        private string _selectedApplicationLanguageKey = "";
        private bool _showConnectionOnStart;
        private bool _isSerialConnectionManualByDefault = true;
        private ConnectionData _lastConnectionData;

        #endregion

        #region Properties

        /// <summary>
        /// Written through SetLoginTime and read through GetLoginTime; the property is what the
        /// XML holds. DateTime.MinValue until the first successful check.
        /// </summary>
        [XmlElement("LoginTime")]
        public DateTime LoginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }

        [XmlElement("WasTimeCheckSuccessfulOnLogin")]
        public bool WasTimeCheckSuccessfulOnLogin
        {
            get { return _wasTimeCheckSuccessfulOnLogin; }
            set { _wasTimeCheckSuccessfulOnLogin = value; }
        }

        /// <summary>
        /// Empty until a language is chosen; DataManager then falls back to EN_US.
        /// </summary>
        [XmlElement("SelectedApplicationLanguageKey")]
        public string SelectedApplicationLanguageKey
        {
            get { return _selectedApplicationLanguageKey; }
            set { _selectedApplicationLanguageKey = value; }
        }

        [XmlElement("ShowConnectionOnStart")]
        public bool ShowConnectionOnStart
        {
            get { return _showConnectionOnStart; }
            set { _showConnectionOnStart = value; }
        }

        [XmlElement("IsSerialConnectionManualByDefault")]
        public bool IsSerialConnectionManualByDefault
        {
            get { return _isSerialConnectionManualByDefault; }
            set { _isSerialConnectionManualByDefault = value; }
        }

        /// <summary>
        /// Null until the user first confirms the connection dialog.
        /// </summary>
        [XmlElement("LastConnectionData")]
        public ConnectionData LastConnectionData
        {
            get { return _lastConnectionData; }
            set { _lastConnectionData = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public UserSettings()
        {
        }

        /// <summary>
        /// Reads the settings from the file when it exists; otherwise the defaults stay until Save
        /// creates it.
        /// </summary>
        public UserSettings(string dataPath)
        {
            _dataPath = dataPath;
            Load();
        }

        #endregion

        #region Public methods

        public DateTime GetLoginTime()
        {
            return _loginTime;
        }

        public void SetLoginTime(DateTime loginTime)
        {
            _loginTime = loginTime;
        }

        /// <summary>
        /// Writes every setting to the file given to the constructor, replacing it. Without a path
        /// nothing is written; errors are written to the console.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(_dataPath))
            {
                return;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                using (TextWriter writer = new StreamWriter(_dataPath))
                {
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// A missing or unreadable file leaves the defaults; an error is written to the console.
        /// </summary>
        private void Load()
        {
            if (string.IsNullOrEmpty(_dataPath) || !File.Exists(_dataPath))
            {
                return;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                UserSettings loaded;
                using (TextReader reader = new StreamReader(_dataPath))
                {
                    loaded = (UserSettings)serializer.Deserialize(reader);
                }

                _loginTime = loaded.LoginTime;
                _wasTimeCheckSuccessfulOnLogin = loaded.WasTimeCheckSuccessfulOnLogin;
                _selectedApplicationLanguageKey = loaded.SelectedApplicationLanguageKey;
                _showConnectionOnStart = loaded.ShowConnectionOnStart;
                _isSerialConnectionManualByDefault = loaded.IsSerialConnectionManualByDefault;
                _lastConnectionData = loaded.LastConnectionData;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion
    }
}
