/*
 * Adds a handshake to the TCP link. Every time the connection opens, including each reopen done by
 * Reconnect, it writes a text command that names the target device ID.
 */
namespace ObneVia.Connections.Types
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This type of connection is specialized in that it will connect to
    /// a portReplicator program designed to multiplex TCP Connections and 
    /// simulate a serial/firewire like connection.  It has the unique feature
    /// that as soon as a call to OpenConnection is made, and we actually
    /// connect, that we first hand shake with the receiver identifying what
    /// device (portiaID) we are attempting to connect to. 
    /// </summary>
    public class PortReplicatorConnection : TCPConnection
    {
        /// <summary>
        /// Filled with the device ID and ended by a newline.
        /// </summary>
        private const string PR_COMMAND = "polestar {0}\n";

        #region Members
        private readonly int _param_Portia_ID;

        #endregion Members

        #region c'tors

        public PortReplicatorConnection(string accessIP, uint accessPort, uint portiaID)
            : base(accessIP, accessPort)
        {
            _param_Portia_ID = (int)portiaID;

            // Replaces the false value set by the TCPConnection constructor.
            RemoteConnection = true;
        }

        #endregion c'tors

        #region Connection Methods

        public override void OpenConnection()
        {
            //Open the connection up and if you are connected sent
            //a portiaID connection string.  
            base.OpenConnection();
            // Needs _stream to have been set by the base open, because the command is written
            // directly, outside the base retry loop.
            ConnectTo((uint)_param_Portia_ID);
        }

        #endregion Connection Methods

        #region Port Replication Specific Methods ##

        /// <summary>
        /// Example: a portiaID of 7 gives "polestar 7\n", which is sent as 11 bytes, one per
        /// character. Convert.ToByte throws OverflowException for any character above 255.
        /// </summary>
        public void ConnectTo(uint portiaID)
        {
            string command = String.Format(PortReplicatorConnection.PR_COMMAND, portiaID);
            List<byte> commandBytes = new List<byte>(0);

            foreach (char c in command.ToCharArray())
            {
                byte newByte = Convert.ToByte(c);
                commandBytes.Add(newByte);
            }

            byte[] buffer = commandBytes.ToArray();
            _stream.Write(buffer, 0, buffer.Length);
            _stream.Flush();
        }
        #endregion PortReplication Specific Methods
    }
}
