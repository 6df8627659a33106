/*
 * Upgrade script command that resets the board after the delay it names (in ms) and waits until the
 * board answers again.
 */
using System;
using SelvaVio.Devices;
using SelvaVio.Exceptions;

namespace SelvaVio.UpgradeScript
{
    public class SUSCommandReset : SUSCommand
    {
        private uint _resetDelayInMs = 0;

        /// <summary>
        /// Delay the board waits before it resets, in mili-seconds.
        /// </summary>
        public uint ResetDelayInMiliSeconds
        {
            get { return _resetDelayInMs; }
            set { _resetDelayInMs = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SUSCommandReset()
        { }

        /// <summary>
        /// Resets the board and waits until it communicates again.
        /// </summary>
        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            if (commDevice == null)
            {
                return;
            }
            commDevice.Command_Device_Reset(_resetDelayInMs);
            commDevice.WaitForDeviceToCommunicate();
        }

        /// <summary>
        /// Takes the reset delay from the first command parameter.
        /// </summary>
        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }

            if (genericCommand.CommandParams != null && genericCommand.CommandParams.Count > 0)
            {
                String strDelayTime = genericCommand.CommandParams[0] != null ? genericCommand.CommandParams[0].ToString() : null;
                _resetDelayInMs = !String.IsNullOrEmpty(strDelayTime) ? UInt32.Parse(strDelayTime) : 0;
            }
        }
    }
}
