/*
 * Implements the upgrade-script command that writes parameters to a device. PopulateSusCommand
 * fills the list of index and value pairs from a generic command's string parameters; RunCommand
 * then reads each parameter from the device, overwrites its value with the parsed string and sends
 * it back. The parameter type reported by the device decides how each value string is parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using BellaZa.Common;
using BellaZa.Exceptions;

namespace SelvaVio.UpgradeScript
{
    public class SUSCommandSetParams : SUSCommand
    {
        private List<SUSParameterData> _parametersToSet = new List<SUSParameterData>(0);

        #region Properties

        public List<SUSParameterData> ParametersToSet
        {
            get { return _parametersToSet; }
            set { _parametersToSet = value; }
        }
        #endregion

        public SUSCommandSetParams()
            : base()
        {
        }

        public SUSCommandSetParams(List<SUSParameterData> parametersToSet)
            : this()
        {
            this._parametersToSet = parametersToSet;
        }

        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            // A missing device or a null or empty list ends the command without touching the
            // device.
            if (commDevice == null || _parametersToSet == null || _parametersToSet.Count <= 0)
                return;

            // The count is read once before looping, so entries added to the list during the loop
            // are not visited.
            for (int i = 0, parametersToSet = _parametersToSet.Count; i < parametersToSet; i++)
            {
                SUSParameterData susDataFromCommand = _parametersToSet[i];

                //Get the parameter from the device
                SEParam paramFromDevice = commDevice.Command_Params_Get(susDataFromCommand.Index);

                // The device's type picks the parser: UInt32 and Int32 parse with the current
                // culture, while floats use the invariant culture so "2.5" reads the same under
                // any locale.
                switch ((ParamType)paramFromDevice.ParameterType)
                {
                    case ParamType.UINT32:
                        paramFromDevice.ValueUInt32 = UInt32.Parse(susDataFromCommand.Value);
                        break;
                    case ParamType.FLOAT:
                        paramFromDevice.ValueFloat = float.Parse(susDataFromCommand.Value, CultureInfo.InvariantCulture);
                        break;
                    case ParamType.INT:
                        paramFromDevice.ValueInt32 = Int32.Parse(susDataFromCommand.Value);
                        break;
                    case ParamType.STRING:
                        paramFromDevice.ValueString = susDataFromCommand.Value;
                        break;
                    // A type not listed leaves the device value unchanged, yet the parameter is
                    // still sent by Command_Params_Set below.
                    default:
                        //Nothing to do, possible rconfiguration of old script
                        break;
                }

                //Send the parameter change command
                //Second parameter. isPending should be set to false since we do not want to run it after unlock
                //Third parameter. noPendingSS should be set to true since we want the command to be executed no matter what
                commDevice.Command_Params_Set(paramFromDevice, false, true);
            }
        }

        /// <summary>
        /// Appends to the existing list rather than replacing it, so calling it twice adds each
        /// pair twice.
        /// </summary>
        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }
            if (genericCommand.CommandParams != null && genericCommand.CommandParams.Count > 0)
            {
                foreach (object currParam in genericCommand.CommandParams)
                {
                    string strParam = currParam != null ? currParam.ToString() : null;
                    // Each parameter is text of the form index|value: "12|3.5" splits into "12"
                    // and "3.5", giving index 12 and value "3.5".
                    string[] arrParam = strParam.Split(new string[] { "|" }, StringSplitOptions.None);

                    // A non-numeric index or one above 65535 makes UInt16.Parse throw, leaving the
                    // pairs parsed so far already in the list.
                    UInt16 index = UInt16.Parse(arrParam[0]);
                    string value = arrParam[1];

                    SUSParameterData paramToSet = new SUSParameterData(index, value);
                    _parametersToSet.Add(paramToSet);
                }
            }
        }
    }
}
