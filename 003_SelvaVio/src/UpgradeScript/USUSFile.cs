/*
 * XML-serializable record, rooted at a USUSFile element, that holds a device ID, a GUID string, a
 * last-state number and a list of SUSParameterData to restore. FilePath is kept only in memory;
 * the serializer and the copy constructor both skip it. Equality compares the device ID, the last
 * state, the restore list entry by entry and finally the GUID.
 */
namespace SelvaVio.UpgradeScript {
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("USUSFile")]
    public class USUSFile : System.IEquatable<USUSFile> {
        private uint _deviceID;
        private string _guid = "";
        /// <summary>
        /// Starts at -1 rather than 0, so a fresh object differs from one whose LastState has been
        /// set to 0.
        /// </summary>
        private int _lastState = -1;
        private System.Collections.Generic.List<SUSParameterData> _paramDataToRestore = new System.Collections.Generic.List<SUSParameterData>(0);
        private string _filePath = "";

        #region Properties

        [System.Xml.Serialization.XmlElement("DeviceID")]
        public uint DeviceID {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        [System.Xml.Serialization.XmlElement("Guid")]
        public string Guid {
            get { return _guid; }
            set { _guid = value; }
        }

        [System.Xml.Serialization.XmlElement("LastState")]
        public int LastState {
            get { return _lastState; }
            set { _lastState = value; }
        }

        [System.Xml.Serialization.XmlArray("ParameterDataToRestore")]
        public System.Collections.Generic.List<SUSParameterData> ParameterDataToRestore {
            get { return _paramDataToRestore; }
            set { _paramDataToRestore = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string FilePath {
            get { return _filePath; }
            set { _filePath = value; }
        }

        #endregion

        #region Constructor

        public USUSFile() {
        }

        /// <summary>
        /// Each restore entry is rebuilt with the SUSParameterData copy constructor, which also
        /// copies its SEParam list, so edits to the copy's entries do not reach the source. A null
        /// source gives an object with default values, and FilePath is never carried over.
        /// </summary>
        public USUSFile(USUSFile uSusFile) {
            if (null != uSusFile) {
                _deviceID = uSusFile.DeviceID;
                _lastState = uSusFile.LastState;
                if (null != uSusFile._paramDataToRestore) {
                    int count = uSusFile.ParameterDataToRestore.Count;
                    for (int i = 0; i < count; ++i) {
                        SUSParameterData data = uSusFile.ParameterDataToRestore[i];
                        SUSParameterData newData = new SUSParameterData(data);
                        _paramDataToRestore.Add(newData);
                    }
                }
                _guid = uSusFile.Guid;
            }
        }

        #endregion

        #region Public Methods

        public override string ToString() {
            return base.ToString();
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) {
            // Follows the same pattern as SUSParameterData: a null argument and an object of
            // another type both end as false.
            try {
                return this.Equals((USUSFile)obj);
            } catch (System.Exception) {
                return this.Equals(null);
            }
        }

        public bool Equals(USUSFile uSusFile) {
            if (ReferenceEquals(uSusFile, null)) {
                return false;
            }
            if (ReferenceEquals(this, uSusFile)) {
                return true;
            }

            bool result = true;

            result &= _deviceID == uSusFile.DeviceID;
            if (!result) { return result; }

            result &= _lastState == uSusFile.LastState;
            if (!result) { return result; }

            // If both lists are null, only the GUID remains to compare. Because && binds tighter
            // than ||, the count test is reached only when both lists exist.
            if (null == _paramDataToRestore && null == uSusFile.ParameterDataToRestore) {
                return string.Equals(_guid, uSusFile.Guid);
            } else if (null != _paramDataToRestore && null == uSusFile.ParameterDataToRestore
                || null == _paramDataToRestore && null != uSusFile.ParameterDataToRestore
                || _paramDataToRestore.Count != uSusFile.ParameterDataToRestore.Count) {
                return false;
            }

            int count = _paramDataToRestore.Count;
            // Order matters, so lists holding the same entries in a different order are unequal.
            // Each pair is compared with SUSParameterData.Equals, which ignores the SEParam
            // values, so differing parameter values alone do not make two files unequal.
            for (int i = 0; i < count; ++i) {
                SUSParameterData thisData = _paramDataToRestore[i];
                SUSParameterData passedData = uSusFile.ParameterDataToRestore[i];
                if (!SUSParameterData.Equals(thisData, passedData)) {
                    return false;
                }
            }

            // The static string.Equals comparison is ordinal and case-sensitive, and a null GUID
            // differs from an empty one.
            result &= string.Equals(_guid, uSusFile.Guid);
            return result;
        }

        /// <summary>
        /// Static helper method that safely determines if the 2 objects are equal or not.
        /// </summary>
        /// <param name="s1">Object1</param>
        /// <param name="s2">Object2</param>
        /// <returns></returns>
        public static bool Equals(USUSFile s1, USUSFile s2) {
            // Two nulls are equal and a null first argument is not; otherwise the instance method
            // decides, and it treats a null second argument as unequal.
            if (null == s1 && null == s2) {
                return true;
            }
            if (null == s1) {
                return false;
            }

            return s1.Equals(s2);
        }

        #endregion
    }
}
