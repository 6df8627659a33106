/*
 * Holds a three-part version number (major, minor and build) as unsigned 16-bit values. Each part
 * is a read/write property mapped to an XML element of the same name for XmlSerializer. An
 * instance starts at all zeros from the parameterless constructor, takes explicit parts, or takes
 * its parts from another instance.
 */
using System.Security.Cryptography;
using System.Windows;
using BellaZa.Exceptions;
using BellaZa.Common;
using System.Xml.Serialization;

namespace SelvaVio.BSUF
{
    public class BsufVersionData
    {
        #region ###################################  MEMBER VARIABLES  ####################################

        /// <summary>
        /// Backing fields for the properties below; ushort limits each part to 0 through 65535.
        /// </summary>
        private ushort _versionMajor;
        private ushort _versionMinor;
        private ushort _versionBuild;

        #endregion ################################################################################################

        #region ################################  CONSTRUCTION / INITIALIZATION #################################
        /// <summary>
        /// Initializes a new instance of the <see cref="BsufVersionData"/> class.
        /// </summary>
        public BsufVersionData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BsufVersionData"/> class.
        /// </summary>
        /// <param name="major">The major.</param>
        /// <param name="minor">The minor.</param>
        /// <param name="build">The build.</param>
        public BsufVersionData(ushort major, ushort minor, ushort build)
            : this()
        {
            _versionMajor = major;
            _versionMinor = minor;
            _versionBuild = build;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BsufVersionData" /> class.
        /// </summary>
        public BsufVersionData(BsufVersionData versionData)
            : this()
        {
            // A null source leaves all three parts at zero instead of throwing, so new
            // BsufVersionData(null) holds the same values as a default 0.0.0 instance.
            if (versionData != null)
            {
                _versionMajor = versionData.VersionMajor;
                _versionMinor = versionData.VersionMinor;
                _versionBuild = versionData.VersionBuild;
            }
        }

        #endregion ################################################################################################

        #region ###############################  INSTANCE PROPERTIES  ##############################################

        /// <summary>
        /// The XML element names are fixed strings. Renaming a property in code keeps reading and
        /// writing the same elements as long as these strings stay unchanged.
        /// </summary>
        [XmlElement("VersionMajor")]
        public ushort VersionMajor { get { return _versionMajor; } set { _versionMajor = value; } }

        [XmlElement("VersionMinor")]
        public ushort VersionMinor { get { return _versionMinor; } set { _versionMinor = value; } }

        [XmlElement("VersionBuild")]
        public ushort VersionBuild { get { return _versionBuild; } set { _versionBuild = value; } }
        #endregion ################################################################################################
    }
}
