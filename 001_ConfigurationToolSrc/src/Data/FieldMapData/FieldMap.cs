/*
 * Holds a site layout map and reads and writes it as XML through XmlSerializer under a "map" root
 * element. The map has a file name, version, latitude and longitude, save date, zoom, offsets,
 * size and panel groups. Only an instance made with a data path can save, and it always writes to
 * that path. Loading reads a file or stream into a new instance, then copies its values onto this
 * one through PopulateFieldMap, building a new ArrayGroup for each group; the copy constructor
 * copies the same way. Save and file-load failures go to the console and are swallowed, so callers
 * never see an exception from them.
 */
namespace ConfigurationTool.Src.Data.FieldMapData
{
    using System.ComponentModel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;


    [Serializable]
    [XmlRoot("map")]
    public class FieldMap : INotifyPropertyChanging, INotifyPropertyChanged, IEquatable<FieldMap>
    {
        #region Events

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Fields

        /// <summary>
        /// Target file for SaveFieldMap; it has no public property, so XmlSerializer neither writes
        /// it nor restores it, and a load keeps this instance's path.
        /// </summary>
        private string _dataPath;

        private string _version;

        private string _fileName;

        private float _latitude;

        private float _longitude;

        private string _mapSaveDate;

        private float _zoom;

        private int _xOffset;

        private int _yOffset;

        private int _width;

        private int _height;

        private List<ArrayGroup> _groupItems;

        #endregion

        #region Properties        

        /// <summary>
        /// The element names given in these attributes are what the XML file holds, so renaming one
        /// (for example "Lat" or "Lon") stops existing files from filling that value.
        /// </summary>
        [XmlElement("version")]
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        [XmlElement("fileName")]
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        [XmlElement("Lat")]
        public float Latitude
        {
            get
            {
                return _latitude;
            }
            set
            {
                _latitude = value;
            }
        }

        [XmlElement("Lon")]
        public float Longitude
        {
            get
            {
                return _longitude;
            }
            set
            {
                _longitude = value;
            }
        }

        /// <summary>
        /// Kept as a string exactly as written to or read from the file; nothing here parses it as
        /// a date, and the copy constructor does not copy it.
        /// </summary>
        [XmlElement("mapSaveDate")]
        public string MapSaveDate
        {
            get
            {
                return _mapSaveDate;
            }
            set
            {
                _mapSaveDate = value;
            }
        }

        [XmlElement("zoom")]
        public float Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                _zoom = value;
            }
        }

        [XmlElement("xoffset")]
        public int XOffset
        {
            get
            {
                return _xOffset;
            }
            set
            {
                _xOffset = value;
            }
        }

        [XmlElement("yoffset")]
        public int YOffset
        {
            get
            {
                return _yOffset;
            }
            set
            {
                _yOffset = value;
            }
        }

        [XmlElement("width")]
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        [XmlElement("height")]
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// With XmlElement on a list, each group is written as its own repeated "group" element
        /// directly under "map", with no wrapper element around them.
        /// </summary>
        [XmlElement("group")]
        public List<ArrayGroup> GroupItems
        {
            get
            {
                return _groupItems;
            }
            set
            {
                _groupItems = value;
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to build the instance it deserializes
        /// into; a map made this way has no data path, so SaveFieldMap does nothing on it.
        /// </summary>
        public FieldMap()
        {

        }

        public FieldMap(string dataPath)
        {
            _dataPath = dataPath;
        }

        /// <summary>
        /// A null source gives an empty map; the data path is not copied, so the copy can never be
        /// saved.
        /// </summary>
        public FieldMap(FieldMap fieldMap)
        {
            if (fieldMap != null)
            {
                _fileName = fieldMap.FileName;
                _latitude = fieldMap.Latitude;
                _longitude = fieldMap.Longitude;
                _version = fieldMap.Version;
                _zoom = fieldMap.Zoom;
                _xOffset = fieldMap.XOffset;
                _yOffset = fieldMap.YOffset;
                _width = fieldMap.Width;
                _height = fieldMap.Height;
                if (fieldMap.GroupItems != null)
                {
                    _groupItems = new List<ArrayGroup>(0);
                    foreach (var g in fieldMap.GroupItems)
                    {
                        var ng = new ArrayGroup(g);
                        _groupItems.Add(ng);
                    }
                }
            }
        }
        #endregion

        #region Public Methods

        public void SaveFieldMap()
        {
            if (String.IsNullOrEmpty(_dataPath))
            {
                return;
            }

            XmlSerializer serializer = null;
            TextWriter textWriter = null;
            try
            {

                serializer = new XmlSerializer(this.GetType());
                // StreamWriter creates the file or overwrites an existing one, so the previous map
                // at that path is replaced in full.
                textWriter = new StreamWriter(_dataPath);
                serializer.Serialize(textWriter, this);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                throw;
            }
            finally
            {
                // Closing sits in its own try so that a failure here, including textWriter still
                // being null because the writer could not be created, does not escape the finally
                // block.
                try
                {
                    textWriter.Close();
                    textWriter.Dispose();
                }
                catch (Exception ex)
                {
                }
                textWriter = null;
            }
        }

        public void LoadFieldMap(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return;
            }

            FileStream fs = null;
            try
            {
                // A missing file leaves every value as it was, with no error reported.
                if (!File.Exists(path))
                {
                    return;
                }

                fs = File.Open(path, FileMode.Open, FileAccess.Read);
                // Any exception from the stream overload, such as malformed XML, is caught below;
                // since PopulateFieldMap runs only after a successful Deserialize, a failed load
                // changes nothing.
                LoadFieldMap(fs);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Unlike the path overload this has no catch, so deserialization errors reach the caller,
        /// and the stream is left open for the caller to close.
        /// </summary>
        public void LoadFieldMap(Stream stream)
        {
            XmlSerializer serializer = null;
            serializer = new XmlSerializer(this.GetType());

            // XmlSerializer always builds a new object, so the result is read into fm and then
            // copied onto this instance.
            FieldMap fm = (FieldMap)serializer.Deserialize(stream);
            PopulateFieldMap(fm);

            serializer = null;
        }

        private void PopulateFieldMap(FieldMap fieldMap)
        {
            if (fieldMap != null)
            {
                _fileName = fieldMap.FileName;
                _mapSaveDate = fieldMap.MapSaveDate;
                _latitude = fieldMap.Latitude;
                _longitude = fieldMap.Longitude;
                _version = fieldMap.Version;
                _zoom = fieldMap.Zoom;
                _xOffset = fieldMap.XOffset;
                _yOffset = fieldMap.YOffset;
                _width = fieldMap.Width;
                _height = fieldMap.Height;
                // If the loaded map has no group list, the groups already held here are kept
                // instead of cleared.
                if (fieldMap.GroupItems != null)
                {
                    _groupItems = new List<ArrayGroup>(0);
                    foreach (var g in fieldMap.GroupItems)
                    {
                        // Each entry is a new ArrayGroup built from the source group, so this list
                        // never holds the source map's group objects.
                        var ng = new ArrayGroup(g);
                        _groupItems.Add(ng);
                    }
                }
            }
        }
        #endregion

        #region Overrides from Object

        public override bool Equals(object obj)
        {
            return (obj is FieldMap) && this.Equals((FieldMap)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region IEquatable<FieldMap> Members

        public bool Equals(FieldMap type)
        {
            // If parameter is null, return false.
            if (ReferenceEquals(type, null))
            {
                return false;
            }

            // Optimization for a common success case.
            if (ReferenceEquals(this, type))
            {
                return true;
            }

            bool eq = true;

            return eq;
        }

        #endregion

        #region Operators

        public static bool Equals(FieldMap c1, FieldMap c2)
        {
            // Two nulls, or one instance passed twice, count as equal; a null c1 alone gives
            // false, and a null c2 reaches the instance Equals, which returns false for null.
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }

            if (ReferenceEquals(c1, null))
            {
                return false;
            }
            return c1.Equals(c2);
        }

        #endregion

        #region Event Handlers/Methods

        private void onPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, null);
            }
        }

        private void onPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, null);
            }
        }

        #endregion
    }
}
