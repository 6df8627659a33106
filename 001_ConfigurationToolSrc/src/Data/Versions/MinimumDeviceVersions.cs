/*
 * Holds a versioned table of per-device minimum firmware entries and moves it between memory and
 * XML through XmlSerializer. Data comes in through the stream loader, which deserializes a
 * temporary instance and copies its version and entries into this one. The path loader and the
 * static embedded-resource loader both feed that stream loader. The path given to the constructor
 * is never changed by loading, so a table filled from the built-in resource is later saved to that
 * path. Lookups scan the entry list for the first matching device type.
 */
using System;
using ConfigurationTool.Src.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.ComponentModel;

namespace ConfigurationTool.Src.Data.Versions
{
    /// <summary>
    /// Serializable makes binary serialization possible, while XmlRoot names the element that the
    /// XML load and save methods expect at the top of the file.
    /// </summary>
    [Serializable]
    [XmlRoot("MinimumDeviceVersions")]
    public class MinimumDeviceVersions : INotifyPropertyChanging, INotifyPropertyChanged, IEquatable<MinimumDeviceVersions>
    {
        #region Fields

        private BellaZa.Common.SWVersion _version = new BellaZa.Common.SWVersion();
        /// <summary>
        /// Target file for SaveMinimumDeviceVersions; it is set only by the constructors and is
        /// excluded from the XML.
        /// </summary>
        private string _dataPath;

        [XmlIgnore]
        public string DataPath
        {
            get { return _dataPath; }
        }

        
        /// <summary>
        /// The field: target puts NonSerialized on the compiler-generated delegate fields, so
        /// subscribers are left out when the object is binary-serialized.
        /// </summary>
        [field: NonSerializedAttribute]
        public event PropertyChangingEventHandler PropertyChanging;

        [field: NonSerializedAttribute]
        public event PropertyChangedEventHandler PropertyChanged;

        [XmlElement("Version")]
        public BellaZa.Common.SWVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private List<MinimumDeviceVersion> _minDeviceVersions;

        /// <summary>
        /// Left null until a constructor copy or a load assigns it, so callers must allow for a
        /// null list.
        /// </summary>
        [XmlArray("MinimumDeviceVersions")]
        public List<MinimumDeviceVersion> MinDeviceVersions
        {
            get { return _minDeviceVersions; }
            set { _minDeviceVersions = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance it fills
        /// during deserialization.
        /// </summary>
        public MinimumDeviceVersions()
        {
        }

        public MinimumDeviceVersions(string dataPath)
        {
            _dataPath = dataPath;
        }

        /// <summary>
        /// Builds a copy whose list is new and whose entries each go through MinimumDeviceVersion's
        /// copy constructor. A null source leaves every field at its default.
        /// </summary>
        public MinimumDeviceVersions(MinimumDeviceVersions minDeviceVersions)
        {
            if (minDeviceVersions != null)
            {
                _dataPath = minDeviceVersions.DataPath;
                _version = minDeviceVersions.Version;

                if (minDeviceVersions.MinDeviceVersions != null)
                {
                    _minDeviceVersions = new List<MinimumDeviceVersion>(0);
                    foreach (MinimumDeviceVersion minDeviceVersion in minDeviceVersions.MinDeviceVersions)
                    {
                        MinimumDeviceVersion minReplyTimeout = new MinimumDeviceVersion(minDeviceVersion);
                        _minDeviceVersions.Add(minReplyTimeout);
                    }
                }
            }
        }
        #endregion //Constructors

        #region Public methods
        /// <summary>
        /// Serialize the current minimum device versions object to its data file.
        /// </summary>
        public void SaveMinimumDeviceVersions()
        {
            // Without a data path there is nowhere to write, so saving silently does nothing.
            if (string.IsNullOrEmpty(_dataPath))
            {
                return;
            }

            XmlSerializer serializer = null;
            TextWriter aWriter = null;
            try
            {
                serializer = new XmlSerializer(this.GetType());
                // StreamWriter with only a path creates the file or overwrites it, so the whole
                // table is rewritten on every save.
                aWriter = new StreamWriter(_dataPath);
                serializer.Serialize(aWriter, this);
            }
            catch (Exception ex)
            {
                // Errors are written to the console and are not rethrown, so callers cannot tell
                // whether the save succeeded.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                // Closing is wrapped separately so that a failure while closing cannot escape from
                // the finally block.
                try
                {
                    if (aWriter != null)
                    {
                        aWriter.Close();
                        aWriter.Dispose();
                    }
                }
                catch (Exception exClose)
                {
                }
                aWriter = null;
            }
        }

        /// <summary>
        /// Loads minimum device versions from a given file.
        /// </summary>
        /// <param name="path"></param>
        public void LoadMinimumDeviceVersions(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            FileStream aFileStream = null;

            try
            {
                // A missing file leaves the current contents unchanged, the same as an empty path.
                if (!File.Exists(path))
                {
                    return;
                }
                // After this call the stream overload deserializes the data, and the finally block
                // closes the stream whether that succeeded or not.
                aFileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                LoadMinimumDeviceVersions(aFileStream);
            }
            catch (Exception ex)
            {
                // Any exception from the stream overload, such as malformed XML, is caught here
                // and only its message is printed.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (aFileStream != null)
                {
                    aFileStream.Close();
                    aFileStream.Dispose();
                    aFileStream = null;
                }
            }
        }

        /// <summary>
        /// Loads minimum device versions from a given stream.
        /// </summary>
        /// <param name="stream"></param>
        public void LoadMinimumDeviceVersions(System.IO.Stream stream)
        {
            XmlSerializer serializer = null;
            serializer = new XmlSerializer(this.GetType());
            // Unlike the path overload, this one catches nothing, so deserialization errors reach
            // the caller.
            MinimumDeviceVersions minDeviceVersions = (MinimumDeviceVersions)serializer.Deserialize(stream);
            PopulateMinimumDeviceVersions(minDeviceVersions);
            serializer = null;
        }

        #endregion //Public functions

        #region Private methods
        /// <summary>
        /// Copies only the version and the entries from the freshly deserialized instance.
        /// _dataPath is left as it was, which keeps the file chosen at construction.
        /// </summary>
        private void PopulateMinimumDeviceVersions(MinimumDeviceVersions minDeviceVersions)
        {
            if (minDeviceVersions != null)
            {
                _version = minDeviceVersions.Version;

                // If the source has no list, the existing _minDeviceVersions is kept rather than
                // cleared.
                if (minDeviceVersions.MinDeviceVersions != null)
                {
                    _minDeviceVersions = new List<MinimumDeviceVersion>(0);
                    foreach (MinimumDeviceVersion minDeviceVersion in minDeviceVersions.MinDeviceVersions)
                    {
                        MinimumDeviceVersion minReplyTimeout = new MinimumDeviceVersion(minDeviceVersion);
                        _minDeviceVersions.Add(minReplyTimeout);
                    }
                }
            }
        }

        // Embedded object.
        public static MinimumDeviceVersions LoadEmbeddedInfo(string filePath)
        {
            string embeddedResourceName = "ConfigurationTool.Resources.Versions.minimumDeviceVersions.mdv";
            using (System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResourceName))
            {
                // The instance is created with filePath first, so a later SaveMinimumDeviceVersions
                // writes these built-in defaults to that file.
                MinimumDeviceVersions minDeviceVersions = new MinimumDeviceVersions(filePath);
                minDeviceVersions.LoadMinimumDeviceVersions(stream);
                return minDeviceVersions;
            }
        }
        #endregion //Private methods

        /// <summary>
        /// Returns the first entry whose DeviceType matches. It returns null when the list is null
        /// or no entry matches, so callers must check the result.
        /// </summary>
        public MinimumDeviceVersion GetMinimumDeviceVersion(SelvaVio.Devices.DeviceType deviceType)
        {
            MinimumDeviceVersion minDeviceVersion = null;
            if (_minDeviceVersions != null)
            {
                foreach (MinimumDeviceVersion minDevVersion in _minDeviceVersions)
                {
                    // Only the first match is taken, so if a type appears twice, the earlier entry
                    // wins.
                    if (minDevVersion.DeviceType == deviceType)
                    {
                        minDeviceVersion = minDevVersion;
                        break;
                    }
                }
            }
            return minDeviceVersion;
        }

        #region IEquatable<MinimumDeviceVersion> Members
        public override bool Equals(object obj)
        {
            // The is test rejects null and other types before the cast, so the cast cannot throw.
            return (obj is MinimumDeviceVersions) && (this.Equals((MinimumDeviceVersions)obj));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(MinimumDeviceVersions type)
        {
            if (ReferenceEquals(type, null))
                return false;

            if (ReferenceEquals(this, type))
                return true;

            // At this point they are not null and not the same reference.
            bool toRet = true;
            return toRet;
        }

        /// <summary>
        /// When both arguments are null, ReferenceEquals returns true. A null c1 with a non-null c2
        /// gives false, and otherwise the instance Equals decides.
        /// </summary>
        public static bool Equals(MinimumDeviceVersions c1, MinimumDeviceVersions c2)
        {
            // Same reference? Just return true. Don't forget this!
            if (ReferenceEquals(c1, c2))
                return true;

            // One at least is null? If it's c2 then invoke the method
            // on itself (order doesn't matter)
            if (ReferenceEquals(c1, null))
                return false;

            // Invoke IEquatable<MinimumDeviceVersions>.Equals(MinimumDeviceVersions)
            return c1.Equals(c2);
        }
        #endregion

        /// <summary>
        /// Raises PropertyChanging from this instance only if there is at least one subscriber; the
        /// incoming sender and args are not forwarded.
        /// </summary>
        private void onPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, null);
            }
        }

        /// <summary>
        /// Raises PropertyChanged the same way as the changing handler above.
        /// </summary>
        private void onPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, null);
            }
        }
    }
}
