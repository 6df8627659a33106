using System;
using System.Collections.Generic;
using System.Linq;
using BellaZa.Common;
using SelvaVio.BoardReplacement.Base;
using SelvaVio.BoardReplacement.BRDData;
using SelvaVio.Devices;

namespace SelvaVio.BoardReplacement
{
    /// <summary>
    /// Board Replacement handler.
    /// </summary>
    public class FirmwareBoardReplacer
    {
        private ISEReplacerNotifiable _replacerNotifier;
        private const string BOARD_REPLACEMENT_FILE_ENDING = "brdf";


        private string _replacerFilesDirectory = "";
        public string ReplacerFilesDirectory
        {
            get { return _replacerFilesDirectory; }
        }

        private bool _withLogging = false;
        public bool WithLogging
        {
            get { return _withLogging; }
            set { _withLogging = value; }
        }

        /// <summary>
        /// Default constructor for the replacer.
        /// </summary>
        public FirmwareBoardReplacer()
        {
        }



        /// <summary>
        /// Helper method to get the comm device from the replacer software, and the
        /// current employed firmware.
        /// A Venus replacement should be on the DSP Board while
        /// a Portia device the Comm Board.
        /// </summary>
        /// <param name="replacementSoftwareType"></param>
        /// <param name="commBoard"></param>
        /// <param name="dspBoard"></param>
        /// <returns></returns>
        private ObneViaDevice GetCommDeviceToReplace(DeviceType replacementSoftwareType, SEPortia commBoard, SEDSP dspBoard)
        {
            ObneViaDevice commDevice = null;

            switch (replacementSoftwareType)
            {
                case DeviceType.PORTIA:
                    commDevice = commBoard;
                    break;
                case DeviceType.VENUS:
                case DeviceType.MARS:
                case DeviceType.JUPITER:
                case DeviceType.SATURN:
                case DeviceType.GEMINI:
                case DeviceType.VEGA:
                case DeviceType.VOYAGER:
                    commDevice = dspBoard;
                    break;
                default:
                    commDevice = null;
                    break;
            }
            return commDevice;
        }

        /// <summary>
        /// Method to handle a save procedure with the replacer machine.
        /// </summary>
        /// <param name="commBoard"></param>
        /// <param name="dspBoard"></param>
        /// <param name="replacementSoftwareType"></param>
        private void HandleBoardReplacementSave(SEPortia commBoard, SEDSP dspBoard, DeviceType replacementSoftwareType)
        {
            Action_ReportLog("*** Starting procedure - Save ***");

            // 0. Verify that there is a comm device to save
            Action_ReportStatusBoardReplacement("msgReplacerStatusValidityCheck", null, 0);
            // 1. Check validity of comm board and replacement devices
            if (commBoard == null)
            {
                throw new Exception("msgReplacerErrorNoCommBoard");
            }
            if (dspBoard == null)
            {
                throw new Exception("msgReplacerErrorNoDSPBoard");
            }
            // 2. Check the device to save\restore
            ObneViaDevice commDeviceToReplace = GetCommDeviceToReplace(replacementSoftwareType, commBoard, dspBoard);
            if (commDeviceToReplace == null)
            {
                throw new Exception("msgReplacerErrorNoCommDeviceToReplace");
            }
            // Get current version on device.
            SWVersion currentDevVersion = commDeviceToReplace.GetDeviceReplacerVersion();


            // 3. Load any existing file or create a new one
            Action_ReportStatusBoardReplacement("msgReplacerStatusReadingStateData", null, 10);
            Action_ReportLog("Reading state data");
            BRDFile brdFile = BRDDataHandler.LoadBRDFile(commDeviceToReplace.Address, commDeviceToReplace.DeviceType, _replacerFilesDirectory);
            if (brdFile == null)
            {
                Action_ReportStatusBoardReplacement("msgReplacerStatusCreatingNewStateData", null, 10);
                Action_ReportLog("No file found. Creating new file");
                brdFile = new BRDFile();
                if (brdFile.DailyEnergyData == null)
                {
                    brdFile.DailyEnergyData = new List<BRDEnergyData>(0);
                }
                if (brdFile.ParameterDataList == null)
                {
                    brdFile.ParameterDataList = new List<BRDParameterData>(0);
                }
            }
            else
            {
                Action_ReportLog("File found. Creating using old file");
            }

            // Update BRD file with new board info.
            brdFile.CommBoardID = commBoard.ID;
            brdFile.ReplacementSoftwareType = replacementSoftwareType;
            brdFile.PolestarMode = commBoard.PolestarMode;
            brdFile.DeviceVersionOfDataStored = currentDevVersion;
            // Clear previous information
            brdFile.DailyEnergyData.Clear();
            brdFile.ParameterDataList.Clear();

            // Clear previous information
            Action_ReportLog("Previou file data, cleared");

            brdFile.CommBoard = commBoard;
            brdFile.DSPBoard = dspBoard;

            // 4. Attach listening events for replacement process
            commDeviceToReplace.OnBoardReplacementLogReported += 
                new ObneViaDevice.OnBoardReplacementLogReportedEventHandler(commDeviceToReplace_OnBoardReplacementLogReported);

            commDeviceToReplace.OnBoardReplacementParamSavedStart += 
                new ObneViaDevice.OnBoardReplacementParamSavedStartEventHandler(commDeviceToReplace_OnBoardReplacementParamSavedStart);

            commDeviceToReplace.OnBoardReplacementParamSavedUpdate +=
                new ObneViaDevice.OnBoardReplacementParamSavedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementParamSavedUpdate);

            commDeviceToReplace.OnBoardReplacementParamSavedEnd +=
                new ObneViaDevice.OnBoardReplacementParamSavedEndEventHandler(commDeviceToReplace_OnBoardReplacementParamSavedEnd);

            commDeviceToReplace.OnBoardReplacementEnergyDataSavedStart +=
                new ObneViaDevice.OnBoardReplacementEnergyDataSavedStartEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataSavedStart);

            commDeviceToReplace.OnBoardReplacementEnergyDataSavedUpdate +=
                new ObneViaDevice.OnBoardReplacementEnergyDataSavedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataSavedUpdate);

            commDeviceToReplace.OnBoardReplacementEnergyDataSavedEnd +=
                new ObneViaDevice.OnBoardReplacementEnergyDataSavedEndEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataSavedEnd);

            try
            {
                // 5. Start procedure for board replacement
                Action_ReportStatusBoardReplacement("msgReplacerStatusStartingReplacerMachine", null, 20);
                // 6. Verify Compliance
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateReplacing", new object[]{1, 3, "brdReplacementStateCheck"}, 20);
                commDeviceToReplace.ReplacerState_Save_VerifyCompliance(brdFile);
                Action_ReportLog("Data verified");

                // 7. Save Parameters
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateReplacing", new object[] { 2, 3, "brdReplacementStateSave" }, 40);
                commDeviceToReplace.ReplacerState_Save_SaveParameters(brdFile);
                Action_ReportLog("Data saved");

                // 8. Save Self Energy Production Information
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateReplacing", new object[] { 3, 3, "brdReplacementStateDone" }, 60);
                commDeviceToReplace.ReplacerState_Save_Finished(brdFile);
                Action_ReportLog("Procedure finished");

                // 10. Save all the data gathered to file.
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateReplacing", new object[] { 3, 3, "brdReplacementStateDataSaved" }, 80);
                BRDDataHandler.SaveBRDFile(commDeviceToReplace.Address, commDeviceToReplace.DeviceType, _replacerFilesDirectory, brdFile);
                Action_ReportLog("File saved");
                Action_ReportStatusBoardReplacement("msgReplacerStatusReplacerMachineDone", null, 100);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // 6b. Detach listening events
                commDeviceToReplace.OnBoardReplacementLogReported -=
                    new ObneViaDevice.OnBoardReplacementLogReportedEventHandler(commDeviceToReplace_OnBoardReplacementLogReported);

                commDeviceToReplace.OnBoardReplacementParamSavedStart -=
                    new ObneViaDevice.OnBoardReplacementParamSavedStartEventHandler(commDeviceToReplace_OnBoardReplacementParamSavedStart);

                commDeviceToReplace.OnBoardReplacementParamSavedUpdate -=
                    new ObneViaDevice.OnBoardReplacementParamSavedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementParamSavedUpdate);

                commDeviceToReplace.OnBoardReplacementParamSavedEnd -=
                    new ObneViaDevice.OnBoardReplacementParamSavedEndEventHandler(commDeviceToReplace_OnBoardReplacementParamSavedEnd);

                commDeviceToReplace.OnBoardReplacementEnergyDataSavedStart -=
                    new ObneViaDevice.OnBoardReplacementEnergyDataSavedStartEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataSavedStart);

                commDeviceToReplace.OnBoardReplacementEnergyDataSavedUpdate -=
                    new ObneViaDevice.OnBoardReplacementEnergyDataSavedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataSavedUpdate);

                commDeviceToReplace.OnBoardReplacementEnergyDataSavedEnd -=
                    new ObneViaDevice.OnBoardReplacementEnergyDataSavedEndEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataSavedEnd);
            }
            Action_ReportLog("*** Finished procedure - Save ***");
        }

        /// <summary>
        /// Method to handle a store\restore procedure with the replacer machine.
        /// </summary>
        /// <param name="commBoard"></param>
        /// <param name="dspBoard"></param>
        /// <param name="replacementSoftwareType"></param>
        private void HandleBoardReplacementLoad(SEPortia commBoard, SEDSP dspBoard, DeviceType replacementSoftwareType)
        {

            // 0. Verify that there is a comm device to load
            Action_ReportStatusBoardReplacement("msgReplacerStatusValidityCheck", null, 0);
            // 1. Check validity of comm board and replacement devices
            if (commBoard == null)
            {
                throw new Exception("msgReplacerErrorNoCommBoard");
            }
            // 2. Check the device to save\restore
            ObneViaDevice commDeviceToReplace = GetCommDeviceToReplace(replacementSoftwareType, commBoard, dspBoard);
            if (commDeviceToReplace == null)
            {
                throw new Exception("msgReplacerErrorNoCommDeviceToReplace");
            }

            Action_ReportStatusBoardReplacement("msgReplacerStatusReadingStateData", null, 5);
            uint idForBoardParamLoadForBRDFile = commDeviceToReplace.GetBoardParamIDForFileLoad(commBoard, dspBoard);

            // 3. Load any existing file to work with.
            BRDFile brdFile = BRDDataHandler.LoadBRDFile(idForBoardParamLoadForBRDFile, commDeviceToReplace.DeviceType, _replacerFilesDirectory);
            if (brdFile == null)
            {
                throw new Exception("msgReplacerNoBRDToWorkWith");
            }

            brdFile.CommBoard = commBoard;
            brdFile.DSPBoard = dspBoard;


            // 4. Attach listening events for replacement process
            commDeviceToReplace.OnBoardReplacementLogReported +=
                new ObneViaDevice.OnBoardReplacementLogReportedEventHandler(commDeviceToReplace_OnBoardReplacementLogReported);

            commDeviceToReplace.OnBoardReplacementPortiaIDChanged +=
                new ObneViaDevice.OnBoardReplacementPortiaIDChangedEventHandler(commDeviceToReplace_OnBoardReplacementPortiaIDChanged);

            commDeviceToReplace.OnBoardReplacementParamLoadedStart +=
                new ObneViaDevice.OnBoardReplacementParamLoadedStartEventHandler(commDeviceToReplace_OnBoardReplacementParamLoadedStart);

            commDeviceToReplace.OnBoardReplacementParamLoadedUpdate +=
                new ObneViaDevice.OnBoardReplacementParamLoadedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementParamLoadedUpdate);

            commDeviceToReplace.OnBoardReplacementParamLoadedEnd +=
                new ObneViaDevice.OnBoardReplacementParamLoadedEndEventHandler(commDeviceToReplace_OnBoardReplacementParamLoadedEnd);

            commDeviceToReplace.OnBoardReplacementEnergyDataLoadedStart +=
                new ObneViaDevice.OnBoardReplacementEnergyDataLoadedStartEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataLoadedStart);

            commDeviceToReplace.OnBoardReplacementEnergyDataLoadedUpdate +=
                new ObneViaDevice.OnBoardReplacementEnergyDataLoadedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataLoadedUpdate);

            commDeviceToReplace.OnBoardReplacementEnergyDataLoadedEnd +=
                new ObneViaDevice.OnBoardReplacementEnergyDataLoadedEndEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataLoadedEnd);


            try
            {
                // 5. Start procedure for board replacement
                Action_ReportStatusBoardReplacement("msgReplacerStatusStartingReplacerMachine", null, 10);
                // 6. Verify Compliance
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateRestoring", new object[] { 1, 4, "brdReplacementStateCheck" }, 20);
                commDeviceToReplace.ReplacerState_Load_VerifyCompliance(brdFile);

                // 7. Pre-Load the data
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateRestoring", new object[] { 2, 4, "brdReplacementStatePreLoad" }, 40);
                commDeviceToReplace.ReplacerState_Load_PreConfigureParameters(brdFile);

                // 8. Load Parameters
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateRestoring", new object[] { 3, 4, "brdReplacementStateLoad" }, 60);
                commDeviceToReplace.ReplacerState_Load_ConfigureParameters(brdFile);

                // 10. Finish Procedures
                Action_ReportStatusBoardReplacement("msgReplacerStatusStateRestoring", new object[] { 4, 4, "brdReplacementStateDone" }, 80);
                commDeviceToReplace.ReplacerState_Load_Finished(brdFile);


                Action_ReportStatusBoardReplacement("msgReplacerStatusReplacerMachineDone", null, 100);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\n\n" + ex.StackTrace);
                throw ex;
            }
            finally
            {
                // 6b. Detach listening events
                commDeviceToReplace.OnBoardReplacementLogReported -=
                    new ObneViaDevice.OnBoardReplacementLogReportedEventHandler(commDeviceToReplace_OnBoardReplacementLogReported);

                commDeviceToReplace.OnBoardReplacementPortiaIDChanged -=
                    new ObneViaDevice.OnBoardReplacementPortiaIDChangedEventHandler(commDeviceToReplace_OnBoardReplacementPortiaIDChanged);

                commDeviceToReplace.OnBoardReplacementParamLoadedStart -=
                    new ObneViaDevice.OnBoardReplacementParamLoadedStartEventHandler(commDeviceToReplace_OnBoardReplacementParamLoadedStart);

                commDeviceToReplace.OnBoardReplacementParamLoadedUpdate -=
                    new ObneViaDevice.OnBoardReplacementParamLoadedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementParamLoadedUpdate);

                commDeviceToReplace.OnBoardReplacementParamLoadedEnd -=
                    new ObneViaDevice.OnBoardReplacementParamLoadedEndEventHandler(commDeviceToReplace_OnBoardReplacementParamLoadedEnd);

                commDeviceToReplace.OnBoardReplacementEnergyDataLoadedStart -=
                    new ObneViaDevice.OnBoardReplacementEnergyDataLoadedStartEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataLoadedStart);

                commDeviceToReplace.OnBoardReplacementEnergyDataLoadedUpdate -=
                    new ObneViaDevice.OnBoardReplacementEnergyDataLoadedUpdateEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataLoadedUpdate);

                commDeviceToReplace.OnBoardReplacementEnergyDataLoadedEnd -=
                    new ObneViaDevice.OnBoardReplacementEnergyDataLoadedEndEventHandler(commDeviceToReplace_OnBoardReplacementEnergyDataLoadedEnd);
            }
        }


        /// <summary>
        /// Method to attach a new notifier to report the state, log and other information 
        /// during the board replacement process.
        /// </summary>
        /// <param name="replacerNotifier"></param>
        private void AttachNotifier(ISEReplacerNotifiable replacerNotifier)
        {
            _replacerNotifier = replacerNotifier;
        }

        /// <summary>
        /// Method to detach the current notifier.
        /// </summary>
        private void DetachNotifier()
        {
            _replacerNotifier = null;
        }

        /// <summary>
        /// Method to set the replacer software directory.
        /// </summary>
        /// <param name="replacerFilesDirectory"></param>
        public void AttachFileDirectory(string replacerFilesDirectory)
        {
            _replacerFilesDirectory = replacerFilesDirectory;
        }

        /// <summary>
        /// Method to detach the previous set replacer software directory setting.
        /// </summary>
        public void DetachFileDirectory()
        {
            _replacerFilesDirectory = null;
        }


        /// <summary>
        /// Function to get the file name of the BRD file
        /// </summary>
        /// <param name="commBoardID"></param>
        /// <param name="devID"></param>
        /// <param name="devType"></param>
        /// <returns></returns>
        public string GetBoardReplacementFileName(uint commBoardID, uint devID, DeviceType devType)
        {
            return String.Format("BoardReplacementFile_{0}_{1}_{2}.{3}", commBoardID, devID, devType.ToString(), BOARD_REPLACEMENT_FILE_ENDING);
        }



        /// <summary>
        /// Method to start a Save procedure, with a notifier for the state.
        /// This function will report on the state of the machine automatically 
        /// to the indicated notifier.
        /// </summary>
        /// <param name="commBoard"></param>
        /// <param name="dspBoard"></param>
        /// <param name="replacementType"></param>
        /// <param name="replacerNotifier"></param>
        public void Action_StartBoardReplacement_Save(SEPortia commBoard, SEDSP dspBoard, DeviceType replacementType, ISEReplacerNotifiable replacerNotifier)
        {
            Action_StartBoardReplacement(commBoard, dspBoard, replacementType, replacerNotifier, true);
        }

        /// <summary>
        /// Method to start a Load procedure, with a notifier for the state.
        /// This function will report on the state of the machine automatically 
        /// to the indicated notifier.
        /// </summary>
        /// <param name="commBoard"></param>
        /// <param name="dspBoard"></param>
        /// <param name="replacementType"></param>
        /// <param name="replacerNotifier"></param>
        public void Action_StartBoardReplacement_Load(SEPortia commBoard, SEDSP dspBoard, DeviceType replacementType, ISEReplacerNotifiable replacerNotifier)
        {
            Action_StartBoardReplacement(commBoard, dspBoard, replacementType, replacerNotifier, false);
        }

        private void Action_StartBoardReplacement(SEPortia commBoard, SEDSP dspBoard, DeviceType replacementType, ISEReplacerNotifiable replacerNotifier, bool isSave)
        {
            // If we have a notifier 
            AttachNotifier(replacerNotifier);
            Action_ReportStartBoardReplacement();

            try
            {
                if (isSave)
                {
                    HandleBoardReplacementSave(commBoard, dspBoard, replacementType);
                }
                else
                {
                    HandleBoardReplacementLoad(commBoard, dspBoard, replacementType);
                }
            }
            catch (Exception ex)
            {
                Action_ReportEndBoardReplacement();
                DetachNotifier();
                throw ex;
            }
            Action_ReportEndBoardReplacement();
            DetachNotifier();
        }


        /// <summary>
        /// Method to report the start of the  a board replacement procedure to a notifier.
        /// This method is usually called internally by the Replacer software to indicate that a procedure has started.
        /// </summary>
        private void Action_ReportStartBoardReplacement()
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyStart();
            }
        }

        /// <summary>
        /// Method to report a board replacement status to a notifier.
        /// This method is usually called internally by the Replacer software to report the status of the procedure.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="paramsForMessage"></param>
        /// <param name="progress"></param>
        private void Action_ReportStatusBoardReplacement(String message, object[] paramsForMessage, int progress)
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyUpdateState(message, paramsForMessage, progress);
            }
        }

        /// <summary>
        /// Method to report the finished procedures to a notifier.
        /// This method is usually called internally by the Replacer software to indicate that a procedure has finished.
        /// </summary>
        private void Action_ReportEndBoardReplacement()
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyFinished();
            }
        }

        /// <summary>
        /// Method to log information to a notifier.
        /// This method is usually called internally by the Replacer software to log information about the procedure.
        /// </summary>
        /// <param name="message"></param>
        private void Action_ReportLog(string message)
        {
            if (_replacerNotifier != null && _withLogging == true)
            {
                _replacerNotifier.NotifyLog(message);
            }
        }

        private void Action_ReportNewPortiaID(uint newId)
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyPortiaIDChanged(newId);
            }
        }

        /// <summary>
        /// Method to report the start of the board replacement params procedure to a notifier.
        /// This method is usually called internally by the Replacer software to indicate that a procedure has started.
        /// </summary>
        private void Action_ReportStartBoardReplacementParams()
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyStartParams();
            }
        }

        /// <summary>
        /// Method to report a board replacement status to a notifier for the params part.
        /// This method is usually called internally by the Replacer software to report the status of the procedure.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="paramsForMessage"></param>
        /// <param name="progress"></param>
        private void Action_ReportStatusBoardReplacementParams(String message, object[] paramsForMessage, int progress)
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyUpdateStateParams(message, paramsForMessage, progress);
            }
        }

        /// <summary>
        /// Method to report the end of the board replacement params procedures to a notifier.
        /// This method is usually called internally by the Replacer software to indicate that a procedure has finished.
        /// </summary>
        private void Action_ReportEndBoardReplacementParams()
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyFinishedParams();
            }
        }


        /// <summary>
        /// Method to report the start of the board replacement procedure to a notifier for the Energy part.
        /// This method is usually called internally by the Replacer software to indicate that a procedure has started.
        /// </summary>
        private void Action_ReportStartBoardReplacementEnergy()
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyStartEnergy();
            }
        }

        /// <summary>
        /// Method to report a board replacement status to a notifier for the Energy part.
        /// This method is usually called internally by the Replacer software to report the status of the procedure.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="paramsForMessage"></param>
        /// <param name="progress"></param>
        private void Action_ReportStatusBoardReplacementEnergy(String message, object[] paramsForMessage, int progress)
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyUpdateStateEnergy(message, paramsForMessage, progress);
            }
        }

        /// <summary>
        /// Method to report the end of the board replacement procedure to a notifier for the Energy part.
        /// This method is usually called internally by the Replacer software to indicate that a procedure has finished.
        /// </summary>
        private void Action_ReportEndBoardReplacementEnergy()
        {
            if (_replacerNotifier != null)
            {
                _replacerNotifier.NotifyFinishedEnergy();
            }
        }


        /// <summary>
        /// Delegated function from the Comm device to report logs.
        /// </summary>
        /// <param name="message"></param>
        private void commDeviceToReplace_OnBoardReplacementLogReported(string message)
        {
            Action_ReportLog(message);
        }


        private void commDeviceToReplace_OnBoardReplacementPortiaIDChanged(uint newId)
        {
            Action_ReportNewPortiaID(newId);
        }

        
        /// <summary>
        /// Delegated function if the Comm device requests resources for params
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementParamSavedStart()
        {
            Action_ReportStartBoardReplacementParams();
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for params
        /// </summary>
        /// <param name="index"></param>
        /// <param name="totalCount"></param>
        private void commDeviceToReplace_OnBoardReplacementParamSavedUpdate(ushort index, ushort totalCount)
        {
            double paramUpdated = (double)index;
            double paramUpdatedTotalCount = (double)totalCount;
            double progress = paramUpdated / paramUpdatedTotalCount * 100.0;

            Action_ReportStatusBoardReplacementParams("msgReplacerStatusSavingParams", new object[] { index, totalCount }, (int)progress);
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for params
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementParamSavedEnd()
        {
            Action_ReportEndBoardReplacementParams();
        }


        /// <summary>
        /// Delegated function if the Comm device requests resources for energy
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementEnergyDataSavedStart()
        {
            Action_ReportStartBoardReplacementEnergy();
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for energy
        /// </summary>
        /// <param name="index"></param>
        /// <param name="totalCount"></param>
        private void commDeviceToReplace_OnBoardReplacementEnergyDataSavedUpdate(ushort index, ushort totalCount)
        {
            double energyDaysUpdated = (double)index;
            double energyDaysTotalCount = (double)totalCount;
            double progress = energyDaysUpdated / energyDaysTotalCount * 100.0;

            Action_ReportStatusBoardReplacementEnergy("msgReplacerStatusSavingEnergyData", new object[] { index, totalCount }, (int)progress);
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for energy
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementEnergyDataSavedEnd()
        {
            Action_ReportEndBoardReplacementEnergy();
        }






        /// <summary>
        /// Delegated function if the Comm device requests resources for params
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementParamLoadedStart()
        {
            Action_ReportStartBoardReplacementParams();
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for params
        /// </summary>
        /// <param name="index"></param>
        /// <param name="totalCount"></param>
        private void commDeviceToReplace_OnBoardReplacementParamLoadedUpdate(ushort index, ushort totalCount)
        {
            double paramUpdated = (double)index;
            double paramUpdatedTotalCount = (double)totalCount;
            double progress = paramUpdated / paramUpdatedTotalCount * 100.0;

            Action_ReportStatusBoardReplacementParams("msgReplacerStatusLoadingParams", new object[] { index, totalCount }, (int)progress);
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for params
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementParamLoadedEnd()
        {
            Action_ReportEndBoardReplacementParams();
        }


        /// <summary>
        /// Delegated function if the Comm device requests resources for energy
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementEnergyDataLoadedStart()
        {
            Action_ReportStartBoardReplacementEnergy();
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for energy
        /// </summary>
        /// <param name="index"></param>
        /// <param name="totalCount"></param>
        private void commDeviceToReplace_OnBoardReplacementEnergyDataLoadedUpdate(ushort index, ushort totalCount)
        {
            double energyDaysUpdated = (double)index;
            double energyDaysTotalCount = (double)totalCount;
            double progress = energyDaysUpdated / energyDaysTotalCount * 100.0;

            Action_ReportStatusBoardReplacementEnergy("msgReplacerStatusLoadingEnergyData", new object[] { index, totalCount }, (int)progress);
        }

        /// <summary>
        /// Delegated function if the Comm device requests resources for energy
        /// </summary>
        private void commDeviceToReplace_OnBoardReplacementEnergyDataLoadedEnd()
        {
            Action_ReportEndBoardReplacementEnergy();
        }
    }
}
