/*
 * Plain data holders for iChip firmware details: one records a firmware file's interface code,
 * major version, version type, sub-version and version time, and the other records a part number's
 * version and interface code. Neither class checks or links its values; callers set each property
 * and read the same value back.
 */
using System;
using BellaZa;

namespace GalroMex.AT.ConnectOne.Data
{
    /// <summary>
    /// this class holds the data for a single firware file
    /// </summary>
    public class iChipFirmwareData
    {
        /// <summary>
        /// Both classes start with interface code D until a caller assigns another value.
        /// </summary>
        private InterfaceCode _interfaceCode = InterfaceCode.D;
        private int _majorVersion;
        private string _versionType;
        private int _subVersion;
        /// <summary>
        /// Defaults to the local time at which the object is constructed, not to a time taken from
        /// the firmware, so callers that know the real version time must set VersionTime.
        /// </summary>
        private DateTime _verTime = DateTime.Now;

        // ------------------------------------------------------------------------------------------------
        public InterfaceCode InterfaceCode
        {
            get { return _interfaceCode; }
            set { _interfaceCode = value; }
        }

        // ------------------------------------------------------------------------------------------------
        public int Version
        {
            // Version exposes the major version field; the sub-version is kept separately in
            // SubVersion.
            get { return _majorVersion; }
            set { _majorVersion = value; }
        }

        // ------------------------------------------------------------------------------------------------
        public string VersionType
        {
            get { return _versionType; }
            set { _versionType = value; }
        }

        // ------------------------------------------------------------------------------------------------
        public int SubVersion
        {
            get { return _subVersion; }
            set { _subVersion = value; }
        }

        // ------------------------------------------------------------------------------------------------
        public DateTime VersionTime
        {
            get { return _verTime; }
            set { _verTime = value; }
        }
    }

    public class iChipDataPartNumber
    {
        private InterfaceCode _interfaceCode = InterfaceCode.D;
        private int _versionNumber;

        // ------------------------------------------------------------------------------------------------
        public int Version
        {
            get { return _versionNumber; }
            set { _versionNumber = value; }
        }

        // ------------------------------------------------------------------------------------------------
        public InterfaceCode InterfaceCode
        {
            get { return _interfaceCode; }
            set { _interfaceCode = value; }
        }
    }
}
