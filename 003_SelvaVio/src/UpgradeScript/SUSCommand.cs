namespace SelvaVio.UpgradeScript {
    public class SUSCommand {
        #region Properties

        public ushort CmdID { get; set; }

        public short GoTo { get; set; }

        public short OperationToExec { get; set; }

        #endregion

        #region Constructors

        public SUSCommand() {
        }

        /// <summary>
        /// Constructor that sets the command id, the go to and the operation to execute.
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="goTo"></param>
        /// <param name="operationToExec"></param>
        public SUSCommand(ushort cmd, short goTo, short operationToExec) {
            CmdID = cmd;
            GoTo = goTo;
            OperationToExec = operationToExec;
        }

        public SUSCommand(SUSCommand susCommand) {
            if (null != susCommand) {
                CmdID = susCommand.CmdID;
                GoTo = susCommand.GoTo;
                OperationToExec = susCommand.OperationToExec;
            }
        }

        #endregion Constructors

        #region Public Methods

        public virtual void RunCommand(Devices.ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier) {
            System.Diagnostics.Debug.Assert(false, "Shouldn't get here, derived classes should implement this method!");
        }

        /*
         * May be overidden in derived classes if the specific command needs to handle it differently
         */
        public virtual void PopulateSusCommand(SUSGenericCommand genericCommand) {
        }

        #endregion
    }
}
