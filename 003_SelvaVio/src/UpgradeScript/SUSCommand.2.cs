namespace SelvaVio.UpgradeScript
{
    #region Using Directives

    using System;
    using System.Linq;
    using SelvaVio.Devices;
    using SelvaVio.UpgradeScript;
    using SelvaVio.Records.Status;

    #endregion

    /// <summary>
    /// Command to upgrade a device based on a directive from a SUS file
    /// </summary>
    [Serializable]
    public abstract class SUSCommand
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommand()
        {
        }

        #endregion //Constructors

        #region Public Methods

        public abstract void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier);

        public abstract void PopulateSusCommand(SUSGenericCommand genericCommand);
        #endregion //Public Methods
    }
}
