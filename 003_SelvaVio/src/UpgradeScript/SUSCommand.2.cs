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
        /// <summary>
        /// Raised when a command that keeps its state has run; stateIndex is the command's index.
        /// </summary>
        public delegate void OnSaveStateEventHandler(int stateIndex);
        public event OnSaveStateEventHandler OnSaveState;

        #region Properties

        /// <summary>
        /// Position of the command in its script.
        /// </summary>
        public int CommandIndex { get; set; }

        /// <summary>
        /// Whether the script's progress is kept once this command has run.
        /// </summary>
        public bool ShouldSaveState { get; set; }

        #endregion //Properties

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

        /// <summary>
        /// Keeps the script's progress at this command, when the command keeps its state.
        /// </summary>
        public void SaveState()
        {
            if (ShouldSaveState && OnSaveState != null)
            {
                OnSaveState(CommandIndex);
            }
        }
        #endregion //Public Methods
    }
}
