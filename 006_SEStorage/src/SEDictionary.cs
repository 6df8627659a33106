/*
 * Looks up translated strings in an XLSX workbook with sheets named KEYS, LANGUAGES, TRANSLATIONS
 * and TOOLTIPS, loaded without preloading. At construction, the LANGUAGES sheet becomes a map from
 * language key to column, and the KEYS sheet a map from key to row. A lookup reads the cell at
 * that row and column of TRANSLATIONS or TOOLTIPS, so those sheets must keep their rows aligned
 * with KEYS and their columns with LANGUAGES. The reverse lookup scans a language column for a
 * text and returns the KEYS entry on the same row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SEStorage
{
    public class SEDictionary : DBExcel
    {
        public enum DictionaryTableType
        {
            KEYS,
            LANGUAGES,
            TRANSLATIONS,
            TOOLTIPS
        };

        private const string STRING_EMPTY = "";

        private const string SE_XL_EOF = "*/";
        private const string SE_XL_REMARK = "//";
        private const string SE_XL_REF = "REF:";

        private const int KEY_COLUMN_INDEX = 0;
        private const int TRANSLATION_COLUMN_INDEX_START = 1;

        private const int LANGUAGE_ORIGINAL_INDEX = 0;
        /// <summary>
        /// Column 1 of LANGUAGES holds the text GetLangaugeByKey returns, and column 2 holds the
        /// language key.
        /// </summary>
        private const int LANGUAGE_TRANSLATION_INDEX = 1;
        private const int LANGUAGE_KEY_INDEX = 2;

        private Dictionary<string, int> _keyToRowTable;
        private Dictionary<string, int> _langToColumnTranslationTable;

        /// <summary>
        /// While this is empty, every lookup returns the key itself.
        /// </summary>
        private string _selectedLanguage = STRING_EMPTY;

        public string SelectedLanguage
        {
            get { return _selectedLanguage; }
            set { _selectedLanguage = value; }
        }

        public SEDictionary(Stream fileStream)
            : base(fileStream, FileTypes.XLSX)
        {
            DictionaryInit();
        }

        public SEDictionary(string filePath)
            : base(filePath, FileTypes.XLSX)
        {
            DictionaryInit();
        }

        /// <summary>
        /// The order matters, because UpdateTableMapping does nothing while the language map is
        /// empty.
        /// </summary>
        private void DictionaryInit()
        {
            UpdateLanguageList();
            UpdateTableMapping();
        }

        public string this[string key]
        {
            get
            {
                return GetTranslatedValue(key, DictionaryTableType.TRANSLATIONS);
            }
        }

        /// <summary>
        /// KEYS and LANGUAGES return the key unchanged; only TRANSLATIONS and TOOLTIPS are looked
        /// up.
        /// </summary>
        public string this[string key, DictionaryTableType tableType]
        {
            get
            {
                string result = STRING_EMPTY;
                switch (tableType)
                {
                    case DictionaryTableType.KEYS:
                    case DictionaryTableType.LANGUAGES:
                        {
                            result = key;
                            break;
                        }
                    case DictionaryTableType.TRANSLATIONS:
                    case DictionaryTableType.TOOLTIPS:
                        {
                            result = GetTranslatedValue(key, tableType);
                            break;
                        }
                }
                return result;
            }
        }

        public string this[string translation, string language, DictionaryTableType tableType]
        {
            get
            {
                return GetKey(translation, language, tableType);
            }
        }

        private void UpdateLanguageList()
        {
            if (_langToColumnTranslationTable == null)
            {
                _langToColumnTranslationTable = new Dictionary<string, int>(0);
            }
            _langToColumnTranslationTable.Clear();
            int count = 1;
            object result = null;
            string worksheetName = DictionaryTableType.LANGUAGES.ToString();
            while ((result = GetCell(worksheetName, count, KEY_COLUMN_INDEX)) != null)
            {
                try
                {
                    if (result.ToString().StartsWith(SE_XL_EOF)) { return; }
                    object cellData = GetCell(worksheetName, count, LANGUAGE_KEY_INDEX);
                    string langKey = (cellData == null ? null : cellData.ToString());
                    if(!string.IsNullOrEmpty(langKey) && !_langToColumnTranslationTable.ContainsKey(langKey))
                    {
                        _langToColumnTranslationTable.Add(langKey, count);
                    }
                    count++;
                }
                catch (Exception) { return; }
            }
        }

        private void UpdateTableMapping()
        {
            if (_langToColumnTranslationTable == null || _langToColumnTranslationTable.Count <= 0) { return; }
            if (_keyToRowTable == null)
            {
                _keyToRowTable = new Dictionary<string, int>(0);
            }
            _keyToRowTable.Clear();
            int count = -1;
            object result = null;
            string worksheetName = DictionaryTableType.KEYS.ToString();
            try
            {
                while (true)
                {
                    count++;
                    result = GetCell(worksheetName, count, KEY_COLUMN_INDEX);
                    if (result == null) { continue; }
                    string dataStr = result.ToString();
                    if (dataStr.StartsWith(SE_XL_EOF)) { return; }
                    if (dataStr.StartsWith(SE_XL_REMARK)) { continue; }
                    if (string.IsNullOrEmpty(dataStr)) { continue; }
                    if (_keyToRowTable.ContainsKey(dataStr)) { continue; }
                    _keyToRowTable.Add(dataStr, count);
                }
            }
            catch (Exception) { }
        }

        public List<string> GetLanguageKeys()
        {
            return _langToColumnTranslationTable.Keys.ToList();
        }

        public string GetLangaugeByKey(string langKey)
        {
            int index = (_langToColumnTranslationTable.ContainsKey(langKey) ? _langToColumnTranslationTable[langKey] : -1);
            if (index < 0) { return null; }
            object result = GetCell(DictionaryTableType.LANGUAGES.ToString(), index, LANGUAGE_TRANSLATION_INDEX);
            string langStr = (result == null ? null : result.ToString());
            return langStr;
        }

        /// <summary>
        /// Each language key is itself looked up in TRANSLATIONS for the selected language, so a
        /// language key absent from KEYS comes back unchanged.
        /// </summary>
        public List<string> GetLanguageTranslations()
        {
            List<string> result = new List<string>(0);
            List<string> langKeys = GetLanguageKeys();
            foreach (var key in langKeys)
            {
                result.Add(this[key]);
            }
            return result;
        }

        /// <summary>
        /// Returns the key when no language is selected or when the language or key is unknown; an
        /// empty cell gives an empty string instead. A cell "REF:Hello" splits into "REF" and
        /// "Hello", and the lookup restarts with key "Hello" in the same table. A "REF:" followed
        /// by the key itself, or text with a second colon, gives the key. Finally, each literal
        /// backslash-r-backslash-n sequence becomes a real line break.
        /// </summary>
        private string GetTranslatedValue(string key, DictionaryTableType tableType)
        {
            string value = key;
            string langKey = SelectedLanguage;
            string tableName = tableType.ToString();
            if (string.IsNullOrEmpty(langKey)) { return value; }
            if (!_langToColumnTranslationTable.ContainsKey(langKey)) { return value; }
            int column = _langToColumnTranslationTable[langKey];
            if (_keyToRowTable == null) { return value; }
            if (key == null || !_keyToRowTable.ContainsKey(key)) { return value; }
            int row = _keyToRowTable[key];
            object result = GetCell(tableName, row, column);
            if (result == null || string.IsNullOrEmpty(result.ToString())) { return STRING_EMPTY; }
            value = result.ToString();
            if (value.StartsWith(SE_XL_REF))
            {
                string[] parts = value.Split(new string[] { ":" }, StringSplitOptions.None);
                if (parts.Length == 2 && parts[1] != null && !parts[1].Equals(key))
                {
                    string targetKey = parts[1];
                    value = GetTranslatedValue(targetKey, tableType);
                }
                else
                {
                    value = key;
                }
            }
            if (value != null && value.Contains("\\r\\n"))
            {
                value = value.Replace("\\r\\n", "\r\n");
            }
            return value;
        }

        private string GetKey(string translation, string language, DictionaryTableType tableType)
        {
            string key = null;
            if (string.IsNullOrEmpty(language)) { return key; }
            if (!_langToColumnTranslationTable.ContainsKey(language)) { return key; }
            int column = _langToColumnTranslationTable[language];
            int row = 0;
            string tableName = tableType.ToString();
            object result = null;
            while ((result = GetCell(tableName, row, column)) != null)
            {
                string data = result.ToString();
                if (data.StartsWith(SE_XL_EOF)) { return key; }
                if (data.StartsWith(SE_XL_REMARK) || string.IsNullOrEmpty(data)) { row++; continue; }
                if (data.Equals(translation)) { break; }
                row++;
            }
            if (result == null) { return key; }
            result = GetCell(DictionaryTableType.KEYS.ToString(), row, KEY_COLUMN_INDEX);
            key = (result == null ? null : result.ToString());
            return key;
        }
    }
}
