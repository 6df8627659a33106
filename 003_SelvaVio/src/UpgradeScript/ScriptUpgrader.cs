using System;
using System.Threading;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using BellaZa.Common;
using System.IO;

namespace SelvaVio.UpgradeScript
{
    /// <summary>
    /// A class to upgrade a device using an upgrade script loaded from the PC.
    /// </summary>
    public class ScriptUpgrader
    {
        private const String USUS_FILE_NAME_FORMAT = "{0}_{1}.usus";

        //Private Variables...
        private SEPortia _commBoard;                      //The device we want to upgrade.
        private SEDSP _dspBoard;                        //The device we want to upgrade.
        private SUSFile _susFileToUse;                  //The SUS file to navigate and load and all for the upgrade.
        private String _uSusUpgradePath;                //The usus to use.
        private USUSFile _lastUsusLoaded;               //The last usus loaded.
        private IMimeTroNotifiable _upgradableNotifier;//The interface to pass progress bar data to.

        #region Public Accessors
        private int _upgraded = 0;

        public int NumberUpgraded
        {
            get { return _upgraded; }
            set { _upgraded = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ScriptUpgrader()
        {
        }
        #endregion

        #region Thread for Upgrade...
        private Thread _thFirmwareUpgrade = null;//The thread for the upgrade.
        private void UpgradeThreadFunc()
        {
            try
            {
                //Start it up...
                StartUpgrade();
            }
            catch (ThreadAbortException)
            {
                //don't fire notify error events in this situation...
                _upgradableNotifier = null;
            }
            catch (Exception excep)
            {
                Action_ReportError(excep);
                _upgradableNotifier = null;
            }
        }
        #endregion

        #region Upgrade Logic...
        /// <summary>
        /// The key method in this class --All main Upgrade logic occors here.
        /// </summary>
        private void StartUpgrade()
        {
            _upgraded = 0;

            int startingListIndex = 0;
            //Loops to upgrade all devices in the script
            DeviceSoftwareUpgradeScript susCurDeviceData = null;
            while ((susCurDeviceData = GetNextSusDeviceData(_commBoard,_dspBoard, _susFileToUse, ref startingListIndex)) != null)
            {
                //Get the deviceid we are using to uniquely identify the DSP devices...(will return 0 for Comms board...)
                 UInt32 loadedDeviceId = GetDeviceID(_commBoard, _dspBoard, susCurDeviceData.DeviceType);

                //Now load the usus...
                _lastUsusLoaded = GetMatchingUsusFile(_uSusUpgradePath, loadedDeviceId, susCurDeviceData);
                String ususFinalFilePath = GetUsusPath(_uSusUpgradePath, susCurDeviceData.Guid, loadedDeviceId);

                //Check the file...(If none exists, then we'll create a new one and then save it...
                if (_lastUsusLoaded == null)
                {
                    _lastUsusLoaded = new USUSFile();
                    _lastUsusLoaded.DeviceID = loadedDeviceId;
                    _lastUsusLoaded.LastState = 0;
                    _lastUsusLoaded.Guid = susCurDeviceData.Guid;

                    USUSDataHandler.SaveUSUSData(ususFinalFilePath, _lastUsusLoaded);//Next time it will be there...
                }

                //Remember the file path...
                _lastUsusLoaded.FilePath = ususFinalFilePath;

                //Populate the relevant data...(Parameters and conditions...)
                susCurDeviceData.PopulateParamData(_lastUsusLoaded);

                susCurDeviceData.PopulateCommandData();             //Populates the SUS commands for the device...

                /// Now perform the upgrade!
                ObneViaDevice commDeviceToUpgrade = GetCommDeviceToUpgrade(_commBoard, _dspBoard, susCurDeviceData.DeviceType);
                if (commDeviceToUpgrade == null)
                {
                    _lastUsusLoaded = null;
                    throw new SEExceptionUpgradeNoDeviceToUpgrade();
                }


                RunUpgradeLogic(commDeviceToUpgrade, susCurDeviceData, _upgradableNotifier);
                try
                {
                    commDeviceToUpgrade.DeviceSWVersion = commDeviceToUpgrade.Command_Device_Version();
                }
                catch (Exception)
                {
                }
                Action_ReportUpgradeDoneNeedToRefreshVersion();//We just upgraded this board. It has a high likelihood of actually being at a different level than this upgrade script would be suggesting...

                _upgraded++;
            }

            Action_ReportEndUpgrade();
        }

        public void ClearUpgradeThread()
        {
            if (_thFirmwareUpgrade != null)
            {
                try
                {
                    _thFirmwareUpgrade.Abort();
                }
                catch (Exception) { }
                _thFirmwareUpgrade = null;
            }
        }
        private void RunUpgradeLogic(ObneViaDevice commDeviceToUpgrade, DeviceSoftwareUpgradeScript susDeviceData, IMimeTroNotifiable notifier)
        {
            if (commDeviceToUpgrade == null)
            {//No board has been loaded, you should not be able to access this screen!
                throw new SEExceptionUpgradeNoDeviceToUpgrade();
            }

            if (susDeviceData == null)
            {
                throw new SEExceptionUpgradeNoScriptFound();
            }

            //Will todo logic against the commDeviceToUpgrade based on the stuff in the susDeviceData...
            if (susDeviceData.Commands != null)
            {
                Action_ReportStartUpgrade();

                int totalCommands = susDeviceData.Commands.Count;
                int lastCmpCmd = susDeviceData.USUSFile != null ? susDeviceData.USUSFile.LastState : 0;

                if (lastCmpCmd >= (totalCommands - 1))
                {//If they are equal or greater,,,,
                    lastCmpCmd = 0;
                }

                double incrementProg = (1.0 / totalCommands) * 100;
                for (int cmdIndex = lastCmpCmd; cmdIndex < totalCommands; cmdIndex++)
                {
                    //Record the index PRIOR to attemping the upgrade...(aka don't stomach failures because it doesn't work...)
                    SUSCommand currentCommand = susDeviceData.Commands[cmdIndex];
                    try
                    {
                        if (currentCommand != null)
                        {
                            currentCommand.RunCommand(commDeviceToUpgrade, susDeviceData, notifier);

                            //We want it to save however far it got through the operation However...
                            currentCommand.SaveState();
                        }
                    }
                    catch (SEExceptionUpgradeCommandNotSupportedException excpIndiv)
                    {
                        //We want to exit out if it was vitally broken.
                        if (excpIndiv.IsVital)
                        {
                            throw excpIndiv;
                        }
                    }

                    //Make sure we are within range...
                    int cmdIndexCur = (currentCommand != null ? currentCommand.CommandIndex : cmdIndex) + 1;//0 based index... (need to increment 1 for math...)
                    int progressLev = (int)(cmdIndexCur * incrementProg);
                    progressLev = Math.Min(100, progressLev);
                    Action_ReportStatus("msgUpgrading", null, progressLev, true);//Use the resource lookup method...
                }
                Action_ReportStatus("msgUpgrading", null, 100, true);//Use the resource lookup method...

                //Report we are done...(this will be done outside of this method...)
            }
        }
        #endregion

        #region Support methods
        static private string GetUsusPath(String uSusUpgradePath, String guid, UInt32 deviceId)
        {
            return Path.Combine(uSusUpgradePath, String.Format(USUS_FILE_NAME_FORMAT, guid, deviceId));
        }

        /// <summary>
        /// Grabs a usus file based on the device id and guid of the device...
        /// </summary>
        /// <param name="uSusUpgradePath"></param>
        /// <param name="deviceId"></param>
        /// <param name="matchingScript"></param>
        /// <returns></returns>
        static private USUSFile GetMatchingUsusFile(String uSusUpgradePath, UInt32 deviceId, DeviceSoftwareUpgradeScript matchingScript)
        {
            USUSFile ususFileMatched = null;
            if (uSusUpgradePath == null || matchingScript == null || String.IsNullOrEmpty(matchingScript.Guid))
            {
                return ususFileMatched;
            }

            String finalPath = GetUsusPath(uSusUpgradePath, matchingScript.Guid, deviceId);
            if (!File.Exists(finalPath))
            {
                return ususFileMatched;
            }

            ususFileMatched = USUSDataHandler.LoadUSUSData(finalPath);
            if (ususFileMatched.DeviceID != deviceId || String.IsNullOrEmpty(ususFileMatched.Guid))
            {
                return null;
            }

            return ususFileMatched;
        }

        static private UInt32 GetDeviceID(SEPortia commBoard, SEDSP dspBoard, DeviceType type)
        {
            UInt32 loadedDeviceId = 0;
            switch (type)
            {
                case DeviceType.PORTIA:
                    loadedDeviceId = (UInt32)(commBoard != null ? commBoard.ID : 0);
                    break;

                default:
                    loadedDeviceId = (UInt32)(dspBoard != null ? dspBoard.Address : 0);
                    break;
            }
            return loadedDeviceId;
        }

        /// <summary>
        /// Gets the next device in order for an upgrade to be performed on...
        /// </summary>
        /// <param name="commBoard">The current comms board...</param>
        /// <param name="dspBoard">The current DSP board...</param>
        /// <param name="susFile">The current su file...</param>
        /// <param name="startingIndex">An alias of the starting index</param>
        /// <returns>The next index that is a match.</returns>
        static private DeviceSoftwareUpgradeScript GetNextSusDeviceData(SEPortia commBoard, SEDSP dspBoard, SUSFile susFile, ref int startingIndex)
        {
            DeviceSoftwareUpgradeScript nextDeviceData = null;
            if (commBoard == null || susFile == null || susFile.SoftwareUpgradeScripts == null)
            {
                return nextDeviceData;
            }

            int totalScripts = susFile.SoftwareUpgradeScripts.Count;
            int startIndexLoc = startingIndex;
            for (startIndexLoc = startingIndex; startIndexLoc < totalScripts; startIndexLoc++)
            {
                DeviceSoftwareUpgradeScript susData = susFile.SoftwareUpgradeScripts[startIndexLoc];
                if (susData != null)
                {
                    DeviceType localType = susData.DeviceType;
                    if (localType == DeviceType.PORTIA || localType == (dspBoard != null ? dspBoard.DeviceType : DeviceType.COUNT) || localType == (dspBoard is SEInverterDSP ? ((SEInverterDSP)dspBoard).DeviceTypePower : DeviceType.COUNT))
                    {//This logic only functions if the Portia has already been verified scanned in & respective device connected.
                        if (susData.SupportedVersions != null && susData.SupportedVersions.Count > 0)
                        {
                            SWVersion currentCommVersion = commBoard.DeviceSWVersion;
                            SWVersion currentDSPVersion = dspBoard != null ? dspBoard.DeviceSWVersion : null;
                            SWVersion currentDSPPowerVersion = dspBoard is SEInverterDSP ? ((SEInverterDSP)dspBoard).DeviceSWVersionPower : null;
                            bool finalResult = true;/// ::: IF THERE ARE NO SUPPORTED VERSIONS... then we need to go through by default.
                            foreach (SUSSupportedVersionData supportData in susData.SupportedVersions)
                            {
                                if (supportData != null && supportData.MatchingDeviceVersions != null && supportData.MatchingDeviceVersions.Count > 0)
                                {
                                    DeviceType type = supportData.DeviceType;
                                    SWVersion currentTempCompareVer = null;
                                    if (type == DeviceType.PORTIA)
                                    {//use comms board
                                        currentTempCompareVer = new SWVersion(currentCommVersion);
                                    }
                                    if (type == (dspBoard != null ? dspBoard.DeviceType : DeviceType.COUNT))
                                    {//use dsp board.
                                        currentTempCompareVer = new SWVersion(currentDSPVersion);
                                    }
                                    if (type == (dspBoard is SEInverterDSP ? ((SEInverterDSP)dspBoard).DeviceTypePower : DeviceType.COUNT))
                                    {//use dsp-power board
                                        currentTempCompareVer = new SWVersion(currentDSPPowerVersion);
                                    }

                                    if (currentTempCompareVer == null)
                                    {
                                        finalResult = false;//Since a type is specified and we don't have a device, then the upgrade cannot be verified.
                                        break;
                                    }

                                    currentTempCompareVer.CheckSum = 0;/// set the checksums to be the same..
                                    bool compareResult = false;
                                    foreach (MatchingDeviceVersionType rule in supportData.MatchingDeviceVersions)
                                    {
                                        if (rule != null)
                                        {
                                            if (rule.MatchingVersion == null || rule.VersionRuleType == MatchingDeviceVersionType.RuleType.Count)
                                            { continue; }
                                            SWVersion matchingVersion = new SWVersion(rule.MatchingVersion);///Make them both (checksum) calculated the same.
                                            matchingVersion.CheckSum = 0;
                                            MatchingDeviceVersionType.RuleType ruleType = rule.VersionRuleType;
                                            switch (ruleType)
                                            {
                                                case MatchingDeviceVersionType.RuleType.Equal:
                                                    compareResult |= currentTempCompareVer == matchingVersion;
                                                    break;

                                                case MatchingDeviceVersionType.RuleType.GreaterOrEqualThan:
                                                    compareResult |= currentTempCompareVer >= matchingVersion;
                                                    break;

                                                case MatchingDeviceVersionType.RuleType.SmallerOrEqualThan:
                                                    compareResult |= currentTempCompareVer <= matchingVersion;
                                                    break;

                                                case MatchingDeviceVersionType.RuleType.Greater:
                                                    compareResult |= currentTempCompareVer > matchingVersion;
                                                    break;

                                                case MatchingDeviceVersionType.RuleType.Smaller:
                                                    compareResult |= currentTempCompareVer < matchingVersion;
                                                    break;
                                                case MatchingDeviceVersionType.RuleType.NotEqual:
                                                    compareResult |= currentTempCompareVer != matchingVersion;
                                                    break;
                                            }

                                            if (compareResult)
                                            {//We found a match.. That's all that we need to go to the next subgroup...(do not have else!)
                                                break;//We found a match...
                                            }
                                        }
                                    }

                                    finalResult &= compareResult;
                                    if (!finalResult)
                                    {//We did not find a match, we can break out, this is not the correct type.
                                        break;
                                    }
                                }
                            }

                            //Final result matched and therefore the software upgrade device data is eligible!
                            if (finalResult)
                            {
                                nextDeviceData = susData;
                            }
                        }
                        else
                        {//No supported versions! It is safe to go ahead with this Software upgrade device data!
                            nextDeviceData = susData;
                        }

                        if (nextDeviceData != null)
                        {
                            break; //Done with this sweep... We found a match for the device type!
                        }
                    }
                }
            }
            startingIndex = ++startIndexLoc;//Go passed the last one found!

            return nextDeviceData;
        }

        /// <summary>
        /// Gets the communications device (top level!) we will perform any upgrades on.
        /// </summary>
        /// <param name="commBoard"></param>
        /// <param name="dspBoard"></param>
        /// <param name="deviceTypeToUpgrade"></param>
        /// <returns></returns>
        static private ObneViaDevice GetCommDeviceToUpgrade(SEPortia commBoard, SEDSP dspBoard, DeviceType deviceTypeToUpgrade)
        {
            ObneViaDevice commDeviceToUpgrade = null;

            switch (deviceTypeToUpgrade)
            {
                case DeviceType.PORTIA:
                    commDeviceToUpgrade = commBoard;
                    break;
                case DeviceType.COUNT:
                    commDeviceToUpgrade = null;
                    break;
                default:
                    commDeviceToUpgrade = dspBoard;//Use the first one...
                    break;
            }

            return commDeviceToUpgrade;
        }
        #endregion

        #region Public Action Methods...
        /// <summary>
        /// Tests if the upgrade is running.
        /// </summary>
        /// <returns></returns>
        public bool IsUpgradeRunning()
        {
            return (_thFirmwareUpgrade != null && _thFirmwareUpgrade.IsAlive);
        }

        public void Action_StartUpgrade(SEPortia commBoard, SEDSP dspBoard, SUSFile susFile, String uSusUpgradePath, IMimeTroNotifiable upgradableNotifier)
        {
            if (commBoard == null)
            {//No board has been loaded, you should not be able to access this screen!
                throw new SEExceptionUpgradeCommBoardIsNull();
            }

            if (susFile == null)
            {
                throw new SEExceptionUpgradeSUSFileIsNull();
            }

            _commBoard = commBoard;
            _dspBoard = dspBoard;
            _susFileToUse = susFile;
            _uSusUpgradePath = uSusUpgradePath;
            _lastUsusLoaded = null;
            _upgradableNotifier = upgradableNotifier;

            if (_thFirmwareUpgrade != null)
            {
                try
                {
                    try
                    {
                        _thFirmwareUpgrade.Abort();
                    }
                    catch (Exception) { }
                }
                finally
                {
                    _thFirmwareUpgrade = null;
                }
            }

            _thFirmwareUpgrade = new Thread(UpgradeThreadFunc);
            _thFirmwareUpgrade.IsBackground = true;
            _thFirmwareUpgrade.Priority = ThreadPriority.Normal;
            _thFirmwareUpgrade.Start();
        }

        /// <summary>
        /// Stop the thread dead if it is currently running... (Normally due to exit of the user...)
        /// </summary>
        public void Action_StopUpgrade()
        {
            if (_thFirmwareUpgrade != null)
            {
                try
                {
                    try
                    {
                        _thFirmwareUpgrade.Abort();//Getting the DSP running again is going to be difficult to do properly...
                    }
                    catch (Exception) { }
                }
                finally
                {
                    _thFirmwareUpgrade = null;
                }
            }

            if (_upgradableNotifier != null)
            {
                Action_ReportEndUpgrade();//Force to default state.
            }
            _commBoard = null;
            _dspBoard = null;
            _susFileToUse = null;
            _uSusUpgradePath = null;
            _lastUsusLoaded = null;
            _upgradableNotifier = null;
        }

        private void Action_ReportStartUpgrade()
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyStart();
            }
        }

        private void Action_ReportStatus(String message, Object[] paramsForMessage, int progress, bool useDictionary)
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyUpdateState(message, paramsForMessage, progress, useDictionary);
            }
        }

        private void Action_ReportError(Exception e)
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyFinished(false, e);
            }
        }

        private void Action_ReportUpgradeDoneNeedToRefreshVersion()
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyUpgradeDoneNeedToRefreshVersion();
            }
        }

        private void Action_ReportEndUpgrade()
        {
            if (_upgradableNotifier != null)
            {
                _upgradableNotifier.NotifyFinished(false, null);
            }
        }
        #endregion
    }
}
