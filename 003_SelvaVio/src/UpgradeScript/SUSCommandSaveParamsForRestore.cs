/*
 * Upgrade script command that reads the parameters it names from the board and keeps their values in
 * the script's .usus file, so that a later restore command writes them back after the upgrade.
 */
using System;
using System.Collections.Generic;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;

namespace SelvaVio.UpgradeScript
{
    public class SUSCommandSaveParamsForRestore : SUSCommand
    {
        private List<ushort> _paramIndicesToSave = new List<ushort>(0);

        /// <summary>
        /// Indices of the parameters to keep.
        /// </summary>
        public List<ushort> ParamIndicesToSave
        {
            get { return _paramIndicesToSave; }
            set { _paramIndicesToSave = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommandSaveParamsForRestore()
        {
        }

        /// <summary>
        /// Reads each parameter and keeps its value under its index in the restore table and the .usus file.
        /// </summary>
        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            if (commDevice == null || susData == null || _paramIndicesToSave.Count <= 0)
            {
                return;
            }

            USUSFile uSusFile = susData.USUSFile;
            foreach (ushort index in _paramIndicesToSave)
            {
                SEParam param = commDevice.Command_Params_Get(index);
                if (param == null)
                {
                    continue;
                }

                SUSParameterData paramData = new SUSParameterData(index, param.GetParamAsString());
                susData.ParameterDataToRestoreTable[index] = paramData;
                if (uSusFile != null)
                {
                    uSusFile.ParameterDataToRestore.RemoveAll(pd => pd.Index == index);
                    uSusFile.ParameterDataToRestore.Add(paramData);
                }
            }

            if (uSusFile != null)
            {
                USUSDataHandler.SaveUSUSData(uSusFile.FilePath, uSusFile);
            }
        }

        /// <summary>
        /// Takes the parameter indices from the command parameters.
        /// </summary>
        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }

            if (genericCommand.CommandParams != null)
            {
                foreach (object cmdParam in genericCommand.CommandParams)
                {
                    string indexString = cmdParam != null ? cmdParam.ToString() : null;
                    if (!string.IsNullOrEmpty(indexString))
                    {
                        _paramIndicesToSave.Add(UInt16.Parse(indexString));
                    }
                }
            }
        }
    }
}
