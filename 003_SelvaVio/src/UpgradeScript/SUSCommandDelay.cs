using System;
using System.Threading;
using SelvaVio.Devices;
using SelvaVio.Exceptions;

namespace SelvaVio.UpgradeScript
{
    /// <summary>
    /// Holds information about a delay command.
    /// </summary>
    public class SUSCommandDelay : SUSCommand
    {
        #region ############################  MEMBER VARIABLES  ################################
        private int _delayTimeInMs = 0;
        #endregion ################################################################################

        #region ##############################  INSTANCE PROPERTIES  ################################
        /// <summary>
        /// Delay time in mili-seconds.
        /// </summary>
        public int DelayTimeInMiliSeconds
        {
            get { return _delayTimeInMs; }
            set { _delayTimeInMs = value; }
        }
        #endregion ################################################################################

        #region ################################  CONSTRUCTION / INITIALIZATION #################################
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SUSCommandDelay()
        {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="delayTime">Time to delay for, in mili-seconds.</param>
        public SUSCommandDelay(int delayTime) : this()
        {
            _delayTimeInMs = delayTime;
        }
        #endregion ################################################################################

        #region ########################  INSTANCE  FUNCTIONS  #####################################

        /// <summary>
        /// Runs the command: waits for the delay time.
        /// </summary>
        /// <param name="commDevice">Communication object to use when processing the command.</param>
        /// <param name="susData">SUS file data to write.</param>
        /// <param name="notifier">The relevant window to update with progress of the upgrade</param>
        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            if (commDevice == null || _delayTimeInMs <= 0)
            {
                return;
            }
            Thread.Sleep(_delayTimeInMs);
        }
        #endregion ########################  INSTANCE  FUNCTIONS  #####################################

        #region ##########################  CLASS  FUNCTIONS  #####################################
        /// <summary>
        /// Populates a generic SUS command with the specific parameters based on type.
        /// </summary>
        /// <param name="genericCommand">Generic SUS command to populate with specific parameters.</param>
        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }
            if (genericCommand.CommandParams != null && genericCommand.CommandParams.Count > 0)
            {
                String strDelayTime = genericCommand.CommandParams[0] != null ? genericCommand.CommandParams[0].ToString() : null;
                _delayTimeInMs = !String.IsNullOrEmpty(strDelayTime) ? Int32.Parse(strDelayTime) : 0;
            }
        }
        #endregion ##########################  CLASS  FUNCTIONS  #####################################
    }
}
