/*
 * Keeps key-value settings in memory and persists the whole object with BinaryFile to
 * SEUserSettings.us inside DataSourcePath. The constructor loads the file, each indexer write
 * saves at once, and with AlwaysGetFromFile each read reloads first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SEStorage
{
    [Serializable]
    public class SEUserSettings
    {
        private const string USER_SETTINGS_FILE_NAME = "SEUserSettings";

        private string _dataSourcePath;
        private bool _alwaysGetFromFile;

        private Dictionary<string, object> _dataTable;

        public string DataSourcePath
        {
            get { return _dataSourcePath; }
            set { _dataSourcePath = value; }
        }

        public bool AlwaysGetFromFile
        {
            get { return _alwaysGetFromFile; }
            set { _alwaysGetFromFile = value; }
        }

        /// <summary>
        /// An unknown key reads as null rather than throwing.
        /// </summary>
        public object this[string key]
        {
            get
            {
                if (AlwaysGetFromFile)
                {
                    LoadUS();
                }
                object obj = null;
                if (_dataTable == null)
                {
                    _dataTable = new Dictionary<string, object>(0);
                }
                if (_dataTable.ContainsKey(key))
                {
                    obj = _dataTable[key];
                }
                return obj;
            }
            // Adds or replaces the entry, then rewrites the file with every setting. A value of a
            // type the BinaryFile loader refuses is still saved, but it makes the next load throw.
            set
            {
                if (_dataTable == null)
                {
                    _dataTable = new Dictionary<string, object>(0);
                }
                if (_dataTable.ContainsKey(key))
                {
                    _dataTable[key] = value;
                }
                else
                {
                    _dataTable.Add(key, value);
                }
                SaveUS();
            }
        }

        public SEUserSettings(string dataSourcePath)
        {
            _dataSourcePath = dataSourcePath;
            LoadUS();
        }

        /// <summary>
        /// BinaryFile appends ".us", so the file is DataSourcePath, a directory separator and
        /// "SEUserSettings.us".
        /// </summary>
        private void SaveUS()
        {
            BinaryFile bf = new BinaryFile();
            bf.FileType = "us";
            bf.SaveObjectToFile(this, _dataSourcePath + Path.DirectorySeparatorChar + USER_SETTINGS_FILE_NAME);
        }

        /// <summary>
        /// A missing file leaves memory as it is. Otherwise only the loaded _dataTable is used: its
        /// entries overwrite those with the same key and keys found only in memory stay. When there
        /// is no table yet, the loaded one is taken whole.
        /// </summary>
        private void LoadUS()
        {
            BinaryFile bf = new BinaryFile();
            bf.FileType = "us";
            SEUserSettings sus = (SEUserSettings)bf.OpenFileAsObject(_dataSourcePath + Path.DirectorySeparatorChar + USER_SETTINGS_FILE_NAME);
            if (sus != null)
            {
                if (_dataTable != null)
                {
                    foreach (string key in sus._dataTable.Keys)
                    {
                        if (_dataTable.ContainsKey(key))
                        {
                            _dataTable[key] = sus._dataTable[key];
                        }
                        else
                        {
                            _dataTable.Add(key, sus._dataTable[key]);
                        }
                    }
                }
                else
                {
                    _dataTable = sus._dataTable;
                }
            }
        }
    }
}
