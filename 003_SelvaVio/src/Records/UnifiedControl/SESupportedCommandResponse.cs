/*
 * Holds a batch of supported commands with the number retrieved and the total number, both zero by
 * default.
 */
using System;
using System.Collections.Generic;

namespace SelvaVio.Records.UnifiedControl
{
    public class SESupportedCommandResponse
    {
        private UInt16 _numCommandsRetrieved = 0;
        private UInt16 _numCommandsTotal = 0;

        public UInt16 NumberOfcommandsRetrieved
        {
            get { return _numCommandsRetrieved; }
            set { _numCommandsRetrieved = value; }
        }

        public UInt16 NumberOfcommandsTotal
        {
            get { return _numCommandsTotal; }
            set { _numCommandsTotal = value; }
        } 
 
        /// <summary>
        /// Starts as an empty list with zero capacity, so SupportedCommands is non-null until the
        /// setter assigns null.
        /// </summary>
        private List<SESupportedCommand> _supportedCommands = new List<SESupportedCommand>(0);

        public List<SESupportedCommand> SupportedCommands
        {
            get { return _supportedCommands; }
            set { _supportedCommands = value; }
        }

        public SESupportedCommandResponse()
        {
        }
    }
}
