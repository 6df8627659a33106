/*
 * Models one device software upgrade script. The device type, supported versions, generic command
 * definitions, comments and an identifier are the parts written to and read from XML. After
 * loading, PopulateParamData links the script to its USUS file and indexes that file's parameters
 * to restore by index. PopulateCommandData then turns each generic command into a runnable
 * SUSCommand. Each built command's save-state event writes the reached state into the linked USUS
 * file and saves it, so progress is persisted only when a USUS file is linked at that moment.
 * Equality compares the serialized parts only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaVio.Devices;
using System.Xml.Serialization;

namespace SelvaVio.UpgradeScript
{
    [Serializable]
    public class DeviceSoftwareUpgradeScript : IEquatable<DeviceSoftwareUpgradeScript>
    {
        #region ###################################  MEMBER VARIABLES  ####################################
        /// <summary>
        /// Until set, the device type is DeviceType.COUNT, and the lists start empty rather than
        /// null.
        /// </summary>
        private DeviceType _deviceType = DeviceType.COUNT;
        private USUSFile _uSusFile = null;
        private List<SUSSupportedVersionData> _supportedVersions = new List<SUSSupportedVersionData>(0);
        private List<SUSGenericCommand> _genericCommands = new List<SUSGenericCommand>(0);
        private String _comments = "";
        private String _guid = "";

        /// <summary>
        /// Runtime-only data that is not serialized: the built commands and the restore table keyed
        /// by parameter index.
        /// </summary>
        private List<SUSCommand> _commands = new List<SUSCommand>(0);
        private Dictionary<ushort, SUSParameterData> _paramDataToRestoreTable = new Dictionary<ushort, SUSParameterData>(0);
        #endregion ################################################################################################

        #region ################################  CONSTRUCTION / INITIALIZATION #################################

        public DeviceSoftwareUpgradeScript()
        {
        }

        /// <summary>
        /// The supported versions list is stored as passed, so the caller and this script share one
        /// list; a null argument leaves SupportedVersions null.
        /// </summary>
        public DeviceSoftwareUpgradeScript(DeviceType deviceType, List<SUSSupportedVersionData> supportedVersions, String comments, String guid)
        {
            _deviceType = deviceType;
            _supportedVersions = supportedVersions;
            _comments = comments;
            _guid = guid;
        }

        /// <summary>
        /// Builds new SUSSupportedVersionData and SUSGenericCommand objects from each source entry.
        /// Commands, USUSFile and the restore table are not taken over and start empty or null. A
        /// null source list leaves this script's empty default list in place, so these two lists
        /// are not null after this constructor.
        /// </summary>
        public DeviceSoftwareUpgradeScript(DeviceSoftwareUpgradeScript susData)
        {
            if (susData != null)
            {
                _deviceType = susData.DeviceType;
                if (susData.SupportedVersions != null)
                {
                    _supportedVersions = new List<SUSSupportedVersionData>(0);
                    foreach (var sv in susData.SupportedVersions)
                    {
                        var psv = new SUSSupportedVersionData(sv);
                        _supportedVersions.Add(psv);
                    }
                }
                if (susData.GenericCommands != null)
                {
                    _genericCommands = new List<SUSGenericCommand>(0);
                    foreach (var gc in susData.GenericCommands)
                    {
                        var gcc = new SUSGenericCommand(gc);
                        _genericCommands.Add(gcc);
                    }
                }
                _comments = susData.Comments;
                _guid = susData.Guid;
            }
        }
        #endregion ################################################################################################

        #region ###############################  INSTANCE PROPERTIES  ##############################################
        [XmlElement("DeviceType")]
        public DeviceType DeviceType { get { return _deviceType; } set { _deviceType = value; } }

        [XmlArray("SupportedVersions")]
        public List<SUSSupportedVersionData> SupportedVersions { get { return _supportedVersions; } set { _supportedVersions = value; } }

        /// <summary>
        /// The XML array named Commands holds the generic commands. The Commands property below is
        /// ignored by XmlSerializer and is filled only by PopulateCommandData.
        /// </summary>
        [XmlArray("Commands")]
        public List<SUSGenericCommand> GenericCommands { get { return _genericCommands; } set { _genericCommands = value; } }
        
        [XmlElement("Comments")]
        public String Comments { get { return _comments; } set { _comments = value; } }

        [XmlElement("Guid")]
        public String Guid { get { return _guid; } set { _guid = value; } }

        [XmlIgnore]
        public List<SUSCommand> Commands { get { return _commands; } set { _commands = value; } }

        [XmlIgnore]
        public USUSFile USUSFile { get { return _uSusFile; } set { _uSusFile = value; } }

        [XmlIgnore]
        public Dictionary<ushort, SUSParameterData> ParameterDataToRestoreTable { get { return _paramDataToRestoreTable; } set { _paramDataToRestoreTable = value; } }
        #endregion ################################################################################################

        #region #############################  INSTANCE FUNCTIONS  ##################################

        public void PopulateParamData(USUSFile uSusFile)
        {
            // The file is stored even when null, and a null file stops command_OnSaveState from
            // saving. The table is cleared only when the file has a restore list; otherwise the
            // old entries stay.
            _uSusFile = uSusFile;
            if (uSusFile != null)
            {
                if (uSusFile.ParameterDataToRestore != null)
                {
                    _paramDataToRestoreTable.Clear();
                    foreach (var pd in uSusFile.ParameterDataToRestore)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated parameter index,
                        // leaving the table filled up to that entry.
                        _paramDataToRestoreTable.Add(pd.Index, pd);
                    }
                }
            }
        }

        public void PopulateCommandData()
        {
            if (_genericCommands != null)
            {
                // The list is rebuilt from scratch on each call with one entry per generic
                // command, so Commands[i] lines up with GenericCommands[i].
                _commands.Clear();
                int numberOfCommands = _genericCommands.Count;
                for(int index = 0; index < numberOfCommands; index++)
                {
                    SUSGenericCommand gc = _genericCommands[index];
                    SUSCommand cmd = SUSCommandHandler.GetSusCommand(gc);
                    // A command that cannot be built stays as null in its place, and the
                    // upgrader skips it.
                    _commands.Add(cmd);
                    if (cmd != null)
                    {
                        // CommandIndex records that position, and the subscription routes
                        // save-state notifications to command_OnSaveState.
                        cmd.CommandIndex = index;
                        cmd.OnSaveState += new SUSCommand.OnSaveStateEventHandler(command_OnSaveState);
                    }
                }
            }
        }

        public override String ToString()
        {
            // Returns object's default text, which is the type's full name.
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            try
            {
                // A non-script object fails the cast and lands in the catch, which returns false
                // through the null check. A null object casts without error and also gives false.
                return Equals((DeviceSoftwareUpgradeScript)obj);
            }
            catch (Exception)
            {
                return Equals((DeviceSoftwareUpgradeScript)null);
            }
        }

        public bool Equals(DeviceSoftwareUpgradeScript deviceData)
        {
            // If parameter is null return false.
            if (Object.ReferenceEquals(deviceData, null))
            {
                return false;
            }

            // Optimization for a common success case.
            if (Object.ReferenceEquals(this, deviceData))
            {
                return true;
            }

            bool result = true;

            if (_deviceType != deviceData.DeviceType)
            {
                return false;
            }

            // Both lists null counts as a match, while one null and one not returns false. The
            // Count comparison is reached only when both lists exist, because the earlier
            // conditions short-circuit.
            if (_supportedVersions == null && deviceData.SupportedVersions == null)
            {
                result = true;
            }
            else if (_supportedVersions != null && deviceData.SupportedVersions == null
                || _supportedVersions == null && deviceData.SupportedVersions != null
                || _supportedVersions.Count != deviceData.SupportedVersions.Count)
            {
                return false;
            }
            else
            {
				int count = _supportedVersions.Count;
                // The lists must match position by position, so the same versions in a different
                // order are unequal.
                for(int index = 0; index < count; index++)
                {
                    SUSSupportedVersionData myVersions = _supportedVersions[index];
                    SUSSupportedVersionData theirVersions = deviceData.SupportedVersions[index];
                    if (!SUSSupportedVersionData.Equals(myVersions, theirVersions))
                    {
                        return false;
                    }
                }
            }

            if (_genericCommands == null && deviceData.GenericCommands == null)
            {
                result = true;
            }
            else if (_genericCommands != null && deviceData.GenericCommands == null
                || _genericCommands == null && deviceData.GenericCommands != null
                || _genericCommands.Count != deviceData.GenericCommands.Count)
            {
                return false;
            }
            else
            {
				int count = _genericCommands.Count;
                for (int index = 0; index < count; index++)
                {
                    SUSGenericCommand myCmd = _genericCommands[index];
                    SUSGenericCommand theirCmd = deviceData.GenericCommands[index];
                    if (!SUSGenericCommand.Equals(myCmd, theirCmd))
                    {
                        return false;
                    }
                }
            }

            // Comments and Guid use ordinal string equality, with null equal only to null.
            // Commands, USUSFile and the restore table are not compared.
            if (!String.Equals(_comments, deviceData.Comments))
            {
                return false;
            }

            if (!String.Equals(_guid, deviceData.Guid))
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Two nulls are equal, and a null first argument against a non-null second is not.
        /// Otherwise the instance Equals decides, which gives false for a null second argument.
        /// </summary>
        public static bool Equals(DeviceSoftwareUpgradeScript s1, DeviceSoftwareUpgradeScript s2)
        {
            if (s1 == null && s2 == null)
            {
                return true;
            }
            else if (s1 == null)
            {
                return false;
            }
            return s1.Equals(s2);
        }
        #endregion ################################################################################################

        #region ##############################  EVENT HANDLERS  #####################################################
        void command_OnSaveState(int stateIndex)
        {
            if (_uSusFile != null)
            {
                // The reached state index is written into the USUS file object, and the whole file
                // is saved to its FilePath on every notification.
                _uSusFile.LastState = stateIndex;
                 USUSDataHandler.SaveUSUSData(_uSusFile.FilePath, _uSusFile);
            }
        }
        #endregion ################################################################################################
    }
}
