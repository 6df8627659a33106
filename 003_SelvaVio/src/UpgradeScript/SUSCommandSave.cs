/*
 * A script command that only saves the device's current parameters. RunCommand calls
 * Command_Params_Save unless the device is null. PopulateSusCommand takes nothing from the generic
 * command beyond checking that it isn't null.
 */
namespace SelvaVio.UpgradeScript
{
    #region Using Directives

    using SelvaVio.Devices;
    using SelvaVio.Exceptions;

    #endregion

    public class SUSCommandSave : SUSCommand
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommandSave()
        {
        }      

        #endregion //Constructors

        #region Public Methods

        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            // A null device does nothing rather than throwing.
            if (commDevice == null)
            {
                return;
            }

            commDevice.Command_Params_Save();
        }

        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }
        }
        #endregion //Public Methods
    }
}
