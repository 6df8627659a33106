/*
 * Models an upgrade script file as XML-serializable data: a version and an ordered list of
 * per-device upgrade scripts, with deep copying and value equality. SUSFile equality compares only
 * the scripts, pairwise in order, and SuspendEquality can switch it off. The same file also holds
 * SUSCommandSetCountry, a script command that sets a DSP inverter's country index. It uses either
 * a fixed value taken from the command's parameters or the value the device already reports.
 */
namespace SelvaVio.UpgradeScript
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using BellaZa.Common;
    using SelvaVio.Devices;
    using SelvaVio.Exceptions;

    #endregion

    [Serializable]
    [XmlRootAttribute("SUSFile")]
    public class SUSFile: IEquatable<SUSFile>
    {
        #region Fields

        /// <summary>
        /// When true, Equals on this object returns true for any non-null argument without
        /// comparing anything. Only the receiver's flag counts, so a.Equals(b) can be true while
        /// b.Equals(a) is false.
        /// </summary>
        private bool _suspendEquality = false;

        #endregion //Fields

        #region Public Properties

        /// <summary>
        /// Has no XmlIgnore, so XmlSerializer writes it with the data as a public read/write
        /// property.
        /// </summary>
        public bool SuspendEquality
        {
            get { return _suspendEquality; }
            set { _suspendEquality = value; }
        }

        [XmlElement("Version")]
        public SWVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [XmlArray("SoftwareUpgradeScripts")]
        public List<DeviceSoftwareUpgradeScript> SoftwareUpgradeScripts
        {
            get { return _softwareUpgradeScripts; }
            set { _softwareUpgradeScripts = value; }
        }

        #endregion //Public Properties

        #region Private Fields

        /// <summary>
        /// Both start as new objects, a fresh version and an empty list, rather than null.
        /// </summary>
        private SWVersion _version = new SWVersion();
        private List<DeviceSoftwareUpgradeScript> _softwareUpgradeScripts = new List<DeviceSoftwareUpgradeScript>(0);

        #endregion // Private Fields

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSFile()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public SUSFile(SUSFile susFile)
        {
            // A null source, or one whose script list is null, leaves the defaults in place, and
            // the source's version is not copied either.
            if (susFile != null && susFile.SoftwareUpgradeScripts != null)
            {
                _version = (susFile.Version != null) ? (new SWVersion(susFile.Version)) : new SWVersion();
                _softwareUpgradeScripts = new List<DeviceSoftwareUpgradeScript>(0);

                foreach (DeviceSoftwareUpgradeScript script in susFile.SoftwareUpgradeScripts)
                {
                    // Each script goes through DeviceSoftwareUpgradeScript's own constructor, so
                    // the new list holds new script objects rather than the source's.
                    DeviceSoftwareUpgradeScript newScript = new DeviceSoftwareUpgradeScript(script);
                    _softwareUpgradeScripts.Add(newScript);
                }
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            try
            {
                // A non-SUSFile argument fails the cast, the exception is caught, and the result
                // is false. A null obj also gives false.
                return this.Equals((SUSFile)obj);
            }
            catch (Exception)
            {
                return this.Equals((SUSFile)null);
            }
        }

        public bool Equals(SUSFile susFile)
        {
            if (Object.ReferenceEquals(susFile, null))
            {
                return false;
            }

            //if same object reference
            if (Object.ReferenceEquals(this, susFile))
            {
                return true;
            }

            bool ret = true;
            // Checked after the null and same-reference tests, so a suspended file still differs
            // from null.
            if (_suspendEquality)
            {
                return ret;
            }

            //compare all properties of the class
            if (_softwareUpgradeScripts == null && susFile.SoftwareUpgradeScripts == null)
            {
                // Version takes no part in the comparison, so two files with equal scripts and
                // different versions are equal.
                return true;
            }

            if ((_softwareUpgradeScripts != null && susFile.SoftwareUpgradeScripts == null) ||
                (_softwareUpgradeScripts == null && susFile._softwareUpgradeScripts != null) ||
                (_softwareUpgradeScripts.Count != susFile._softwareUpgradeScripts.Count))
            {
                // The first two tests short-circuit whenever either list is null, so Count is read
                // only when both lists exist.
                return false;
            }

            int nCount = _softwareUpgradeScripts.Count;
            for (int i = 0; i < nCount; i++)
            {
                DeviceSoftwareUpgradeScript thisScript = _softwareUpgradeScripts[i];
                DeviceSoftwareUpgradeScript incomingScript = susFile.SoftwareUpgradeScripts[i];

                // Scripts are compared by position, so the same scripts in a different order are
                // unequal.
                if (!DeviceSoftwareUpgradeScript.Equals(thisScript, incomingScript))
                {
                    return false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Two nulls are equal, and a null first argument is unequal to anything else. Otherwise
        /// the instance Equals decides, including the SuspendEquality flag of s1.
        /// </summary>
        public static bool Equals(SUSFile s1, SUSFile s2)
        {
            if (s1 == null && s2 == null)
            {
                return true;
            }
            else if (s1 == null)
            {
                return false;
            }
            else
            {
                return s1.Equals(s2);
            }
        }

        #endregion // Public Methods
    }


    /// <summary>
    /// Command to set the country
    /// </summary>
    public class SUSCommandSetCountry : SUSCommand
    {
        #region Private Fields

        /// <summary>
        /// Used only when _restore is false.
        /// </summary>
        private UInt16 _setCountryIndex;
        /// <summary>
        /// When true, RunCommand ignores SetCountryIndex and sets the country the device already
        /// reports.
        /// </summary>
        private bool _restore = false;

        #endregion //Private Fields

        #region Public Properties

        public UInt16 SetCountryIndex
        {
            get { return _setCountryIndex; }
            set { _setCountryIndex = value; }
        }

        public bool Restore
        {
            get { return _restore; }
            set { _restore = value; }
        }
        #endregion //Public Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommandSetCountry()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommandSetCountry(UInt16 setCountryIndex)
            : this()
        {
            _setCountryIndex = setCountryIndex;
        }

        #endregion //Constructors

        #region Public Methods

        /// <summary>
        /// Works only on an SEInverterDSP; any other device type throws
        /// SEExceptionUpgradeCommandNotSupportedException. A null device returns before that check,
        /// with nothing done.
        /// </summary>
        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            if (commDevice == null)
            {
                return;
            }

            if (!(commDevice is Devices.SEInverterDSP))
            {
                throw new SEExceptionUpgradeCommandNotSupportedException(false);
            }

            Devices.SEInverterDSP dspDevice = (Devices.SEInverterDSP)commDevice;
            UInt32 nCountryIndex = 0;
            if (_restore)
            {
                // Reads the device's current country so the same index is set again.
                nCountryIndex = dspDevice.GetCountryIndex();
            }
            else
            {
                nCountryIndex = _setCountryIndex;
            }
            
            // The 16-bit index is widened to UInt32 for the device call.
            dspDevice.Command_InvDsp_SetCountry(nCountryIndex);
        }

        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }

            if (genericCommand.CommandParams != null && genericCommand.CommandParams.Count > 0)
            {
                // A null first entry leaves SetCountryIndex unchanged. Otherwise its text must
                // parse as a UInt16, or UInt16.Parse throws.
                string countryIndexString = (genericCommand.CommandParams[0] != null) ? genericCommand.CommandParams[0].ToString() : null;
                // A second entry must be a boxed bool, or the cast throws InvalidCastException.
                // Without a second entry, Restore keeps its current value. Example: entries "5"
                // and true set the country index to 5 but turn restore on, so RunCommand ignores
                // the 5.
                bool restore = (genericCommand.CommandParams.Count > 1) ? (bool)genericCommand.CommandParams[1] : _restore;
                _restore = restore;

                if (countryIndexString != null)
                {
                    _setCountryIndex = UInt16.Parse(countryIndexString);
                }
            }
        }        

        #endregion //Public Methods
    }
}
