/*
 * Stores objects as XML with XmlSerializer, overwriting the file on save and reading it back only
 * when the caller supplies the type to build.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SEStorage
{
	public class XmlFile : Base.StorageItem
    {
        private const string DEFAULT_FILE_TYPE = "xml";

        public XmlFile() { _defaultFileExtention = DEFAULT_FILE_TYPE; }

        protected override void SaveFileProcess(object obj, string path)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (TextWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, obj);
                writer.Close();
            }
        }

        /// <summary>
        /// Returns null when extraData carries no type or the file is missing; the type comes from
        /// extraData[0].
        /// </summary>
        protected override object OpenFileProcess(string path, object[] extraData)
        {
            object objToLoad = null;
            Type type = null;
            if (extraData != null && extraData.Length > 0 && extraData[0] != null)
            {
                type = (Type)extraData[0];
            }
            if (File.Exists(path) && type != null)
            {
                XmlSerializer serializer = new XmlSerializer(type);
                using (TextReader reader = new StreamReader(path))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are refused and no resolver is set, so a document containing a DTD
                    // fails to read and no external resource is fetched.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        objToLoad = serializer.Deserialize(xmlReader);
                        xmlReader.Close();
                    }
                    reader.Close();
                }
            }
            return objToLoad;
        }
    }
}
