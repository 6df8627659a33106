using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using BellaZa.Common;

namespace SelvaVio.UpgradeScript
{
    /// <summary>
	/// Class holds information for Upgrade Script Command Stop.
	/// Command to stop the device from running
    /// </summary>
    public class SUSCommandStop : SUSCommand
    {
        /// <summary>
        /// Default constructor of SUSCommandStop.
        /// </summary>
        public SUSCommandStop()
			: base()
        { }

		/// <summary>
		/// Method to run the command against the device.
		/// </summary>
		/// <param name="commDevice"> device to send the command to </param>
		/// <param name="susData"> script file object </param>
		/// <param name="notifier"> progress notifier </param>
		public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
		{
			if (commDevice == null) 
			{
				return;
			}
			commDevice.Command_Device_Stop();
		}

		/// <summary>
		/// Populate the SUS Command based on the genericCommand object
		/// </summary>
		/// <param name="genericCommand">generic command</param>
		public override void PopulateSusCommand(SUSGenericCommand genericCommand)
		{
			if(genericCommand == null)
			{
				throw new SEExceptionUpgradeCommandIsNullException();
			}
		}

	}
}
