/*
 * Holds a versioned table of the models each DSP device type may be set to, and moves it between
 * memory and XML through XmlSerializer, the same way MinimumDeviceVersions does: the stream loader
 * deserializes a temporary instance and copies its version and entries, the path loader and the
 * static embedded-resource loader feed it, and the path given to the constructor is the one Save
 * writes. The advanced technician view fills its model list from GetList and maps between a
 * model's name and its place in that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using BellaZa.Common;
using SelvaVio.Devices;

namespace ConfigurationTool.Src.Data.DeviceModelData
{
    [Serializable]
    [XmlRoot("DeviceModelInfo")]
    public class DeviceModelInfo
    {
        #region Fields

        private const string EMBEDDED_RESOURCE_NAME = "ConfigurationTool.Resources.Models.deviceModelData.dmd";

        private SWVersion _version = new SWVersion();
        /// <summary>
        /// Target file for SaveDeviceModelInfo; it is set only by the constructors and is
        /// excluded from the XML.
        /// </summary>
        private string _dataPath;
        private List<DeviceModelList> _deviceModelLists;

        [XmlIgnore]
        public string DataPath
        {
            get { return _dataPath; }
        }

        [XmlElement("Version")]
        public SWVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Null until a constructor copy or a load assigns it.
        /// </summary>
        [XmlArray("DeviceModelLists")]
        public List<DeviceModelList> DeviceModelLists
        {
            get { return _deviceModelLists; }
            set { _deviceModelLists = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public DeviceModelInfo()
        {
        }

        public DeviceModelInfo(string dataPath)
        {
            _dataPath = dataPath;
        }

        /// <summary>
        /// Builds a copy with its own list of copied entries. A null source leaves every field at
        /// its default.
        /// </summary>
        public DeviceModelInfo(DeviceModelInfo deviceModelInfo)
        {
            if (deviceModelInfo != null)
            {
                _dataPath = deviceModelInfo.DataPath;
                _version = deviceModelInfo.Version;
                CopyLists(deviceModelInfo.DeviceModelLists);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Reads the built-in data embedded in the tool into an instance that saves to filePath.
        /// </summary>
        public static DeviceModelInfo LoadEmbeddedInfo(string filePath)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(EMBEDDED_RESOURCE_NAME))
            {
                DeviceModelInfo deviceModelInfo = new DeviceModelInfo(filePath);
                deviceModelInfo.LoadDeviceModelInfo(stream);
                return deviceModelInfo;
            }
        }

        /// <summary>
        /// Serializes the table to its data file, replacing it. Without a data path nothing is
        /// written; errors are written to the console.
        /// </summary>
        public void SaveDeviceModelInfo()
        {
            if (string.IsNullOrEmpty(_dataPath))
            {
                return;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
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

        /// <summary>
        /// Loads the table from a file. A missing file leaves the contents unchanged; a malformed
        /// one is reported on the console and leaves them unchanged as well.
        /// </summary>
        public void LoadDeviceModelInfo(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }

            try
            {
                using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    LoadDeviceModelInfo(fileStream);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Loads the table from a stream; deserialization errors reach the caller. Only the version
        /// and the entries are copied, so the data path stays the one chosen at construction.
        /// </summary>
        public void LoadDeviceModelInfo(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            DeviceModelInfo deviceModelInfo = (DeviceModelInfo)serializer.Deserialize(stream);
            if (deviceModelInfo != null)
            {
                _version = deviceModelInfo.Version;
                CopyLists(deviceModelInfo.DeviceModelLists);
            }
        }

        /// <summary>
        /// The models of the first entry of this device type, or null when there is none.
        /// </summary>
        public List<DeviceModel> GetList(DeviceType deviceType)
        {
            if (_deviceModelLists != null)
            {
                foreach (DeviceModelList deviceModelList in _deviceModelLists)
                {
                    if (deviceModelList.DeviceType == deviceType)
                    {
                        return deviceModelList.Models;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The place of the model in its type's list, or -1 when the type or the model is not
        /// listed.
        /// </summary>
        public int GetIndex(string model, DeviceType deviceType)
        {
            List<DeviceModel> models = GetList(deviceType);
            if (models != null)
            {
                for (int i = 0; i < models.Count; i++)
                {
                    if (models[i].Model == model)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// The model at this place in its type's list, or null when there is none.
        /// </summary>
        public string GetModel(int index, DeviceType deviceType)
        {
            List<DeviceModel> models = GetList(deviceType);
            if (models != null && index >= 0 && index < models.Count)
            {
                return models[index].Model;
            }

            return null;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Replaces the entries with copies of the given ones; a null list keeps the current
        /// entries.
        /// </summary>
        private void CopyLists(List<DeviceModelList> deviceModelLists)
        {
            if (deviceModelLists != null)
            {
                _deviceModelLists = new List<DeviceModelList>(0);
                foreach (DeviceModelList deviceModelList in deviceModelLists)
                {
                    _deviceModelLists.Add(new DeviceModelList(deviceModelList));
                }
            }
        }
        #endregion
    }
}
