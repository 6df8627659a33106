using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Reflection;

using GalroMex.SDP.Packets.Base;
using GalroMex.SDP.Packets;

using BellaZa.Exceptions;

using ObneVia;
using ObneVia.Connections;

namespace GalroMex.SDP {
    public class CommManager {
        //
        // local variables
        private const bool ADD_COPY_TO_QUEUE = true;
        private const bool ADD_REAL_TO_QUEUE = false;
        private const int GENERAL_COUNTER_LIMIT = 10000;

        public delegate void DataSentEventHandler(Packet packet, int time);
        /// <summary>
        /// Inform listeners when new packets are added to the outbound queue
        /// </summary>
        public event DataSentEventHandler DataSent;

        public delegate void DataReceivedEventHandler(Packet packet, int time);
        /// <summary>
        /// Inform listeners when new packets have been parsed from the inbound queue
        /// </summary>
        public event DataReceivedEventHandler DataReceived;

        public delegate void DataPostedEventHandler(Packet packet, int time);
        /// <summary>
        /// This event will alert listeners when a packet has been removed from the outbound
        /// queue and sent to the connection
        /// </summary>
        public event DataPostedEventHandler DataPosted;

        private bool _notifyComm = false;
        /// <summary>
        /// When this property is set to TRUE - DataSent, DataPosted, and DataReceived
        /// events will be raised.  When this property is set to FALSE none of these
        /// events will be raised.
        /// </summary>
        public bool NotifyComm {
            get { return _notifyComm; }
            set { _notifyComm = value; }
        }

        private Connection _connection;
        private ConnectionParams _cp;
        public ConnectionParams ConnectionParams {
            get { return _cp; }
        }

        /// <summary>
        /// This property is only valid when the connection is established.  Before
        ///     a connection has been made to a remote device, this property will be null.
        /// When this property is TRUE - the current connection is remote
        ///     from the node on which the app is loaded.  For example - the ET-2 is
        ///     accessing an API in this library with the Connection Type = TCPClient
        ///     on a particular IP and Port.
        /// When this property is FALSE - the current connection is local
        ///     from the node on which the app is loaded.  For example - the ET-2 is
        ///     accessing an API in this library with the Connection Type = LPT1IO or
        ///     COM1IO or FTDI - which are by definition attached to the node on which
        ///     the ET-2 is running.
        /// </summary>
        public bool? ConnectedRemotely {
            get {
                bool? result = null;
                if ( _connection != null ) {
                    result = _connection.RemoteConnection;
                }
                return result;
            }
        }

        private ConnectionAccess _connectionAccess;
        public bool IsConnected {
            get { return ( ( _connection != null ) && ( _connection.IsConnected ) ); }
        }

        private Thread _thCommRecieveListener;
        private bool _shouldCommRecieveListenerBeActive;

        //
        // Listener List
        private List<ISECommNotifiable> _commNotifyListeners;

        //
        // Comm Notify Thread
        private Thread _thCommNotify;
        private bool   _shouldCommNotifyBeActive;
        private Semaphore _commNotifyGeneralListener;

        //
        // Comm Directory
        private Dictionary<Packet, CommDirectoryCard> _commDirectory;
        private List<Packet> _commDirectoryGeneral;

        //
        // constructors ///////////////////////////////////////////////////////////
        public CommManager ( ConnectionParams cp ) {

            _cp = cp;

            //
            // create new
            ConstructorInfo ci = cp.ConnectionType.GetConstructor ( _cp.ParameterTypes );
            _connection = (Connection) ( ci.Invoke ( _cp.Parameters ) );

            _commNotifyListeners = new List<ISECommNotifiable> ( 0 );
            _commDirectory = new Dictionary<Packet, CommDirectoryCard>(0);
            _commDirectoryGeneral = new List<Packet>(0);

            _thCommRecieveListener = new Thread(new ThreadStart(CommReceiveListener));
            _thCommRecieveListener.Name = "Comm Receive Listener (Sync) Thread";
            _thCommRecieveListener.IsBackground = true;

            _thCommNotify = new Thread ( new ThreadStart ( CommNotifyGeneral ) );
            _thCommNotify.Name = "Comm Receive Listener (ASync) Thread";
            _thCommNotify.IsBackground = true;

        }

        public bool StartConnection() {
            bool result = false;

            if ( _connection != null ) {
                _connection.OpenConnection();
                if (_connection.IsConnected) {
                    _connectionAccess = new ConnectionAccess(_connection);

                    // start a thread to read data from connection so that it is not
                    // completely dependent on SendReceive - this is because
                    // we are also attempting to provide UDP communications, and we may
                    // want to send a packet off without waiting for a reply
                    _shouldCommRecieveListenerBeActive = true;
                    _thCommRecieveListener.Start();

                    // start another thread to process incoming packets and send
                    // them to listeners 
                    _shouldCommNotifyBeActive = true;
                    _thCommNotify.Start();
                    result = true;
                }
            }

            return result;
        }

        public void CloseConnection() {
            //
            // stop applicable threads
            _shouldCommNotifyBeActive = false;
            _shouldCommRecieveListenerBeActive = false;

			//
			// shutdown comm directory
			ShutDownCommDirectory();

            //
            // Release the semaphore
            if (_commNotifyGeneralListener != null)
                _commNotifyGeneralListener.Release();

            //
            // Attempt to kill the comm notify thread
            try {
                _thCommNotify.Abort();
            } catch (ThreadAbortException) {
                // purposely absorbing thread abort exception
                // anytime a thread is forced to abort, it will throw an exception
            }

            _thCommNotify = null;

            //
            // close connection; a read budget ends the receive listener's endless read once the
            // link is closed under it
            if ( _connection != null ) {
                try {
                    _connection.ReadTimeout = 1;
                } catch (Exception) {
                }
                try {
                    _connection.CloseConnection();
                } catch (Exception) {
                }
                _connection = null;
            }

            //
            // Let the comm receive listener end: its read fails on the closed connection and it
            // sees its flag down. It is not aborted, since aborting it can bring Mono down.
            if ((_thCommRecieveListener != null) && (_thCommRecieveListener.IsAlive)) {
                _thCommRecieveListener.Join(1000);
            }
            _thCommRecieveListener = null;

            //
            // release all connection access tokens
            if (_connectionAccess != null) {
                _connectionAccess.Dispose();
                _connectionAccess = null;
            }
       }

        public void RegisterForCommListening(ISECommNotifiable listener) {

            if (listener == null)
                return;

            lock (_commNotifyListeners)
            {
                this._commNotifyListeners.Add(listener);
            }
        }

        public void UnRegisterFromCommListening(ISECommNotifiable listener) {
            if (listener == null)
                return;

            lock (_commNotifyListeners)
            {
                if (this._commNotifyListeners.Contains(listener))
                {
                    this._commNotifyListeners.Remove(listener);
                }
            }
        }

        public Packet SendReceive(Packet command, uint receiveTimeOut, bool isTransmitOnly) {
            ManualResetEvent commWakeEvent = new ManualResetEvent(false);
            this.RegisterCommandToComm(command, commWakeEvent, isTransmitOnly, receiveTimeOut);
            Packet response = null;

            if (!isTransmitOnly) {
                try {
                    //
                    // block current thread on ManualResetEvent; the event starts unsignalled
                    // and a reply that came while the command was sent has already set it
                    commWakeEvent.WaitOne((int) receiveTimeOut);

                    //
                    //  At this point we have either timed out or received a response
                    // a response can only be received when: /////////////////////////
                    // (1) the response matches a command that has timed out
                    CommDirectoryCard cdc = this.GetCommDirectoryCard(command);
                    response = ((cdc != null) ? cdc.Response : null);
                    if (response != null) {
                        RemovePacketFromCommRegistry ( command );
                    }
                } finally {
                    RemovePacketFromCommRegistry ( command );
                }
            }

            return response;
        }

        private void CommNotifyGeneral() {

            //
            // Create the semaphore of this manager alone
            _commNotifyGeneralListener = new Semaphore(0, GENERAL_COUNTER_LIMIT);

            while (_shouldCommNotifyBeActive)
            {
                _commNotifyGeneralListener.WaitOne(Timeout.Infinite);

                try
                {
                    //
                    // Get the packet from the Generate response list
                    // Contains packets that are solicited but are unrelated to commands
                    // e.g. iChip SoftAP packets and PLC Packets are solicited
                    Packet p = GetNextResponseFromGeneralComm();

                    if (p != null)
                    {
                        // notify
                        if (_notifyComm)
                        {
                            if (this.DataPosted != null)
                                this.DataPosted(p, Environment.TickCount);
                        }

                        //
                        // Create a list of listeners
                        List<ISECommNotifiable> listeners = null;
                        lock (_commNotifyListeners)
                        {
                            listeners = new List<ISECommNotifiable>(_commNotifyListeners);
                        }

                        if (listeners != null)
                        {
                            int listenersCount = listeners.Count;

                            for (int i = 0; i < listenersCount; i++)
                            {
                                ISECommNotifiable commNotifyListener = listeners[i];

                                //
                                // Ensures that each packet is unique per listener
                                // Each listener is notified of the same event
                                // But given a unique packet so modifications to the packet /*(by the listener)*/ do not 
                                // Effect all queued packets
                                // This is the synchronous or independent packet mode
                                Packet copyPacket = Packet.GetNewPacket(p);
                                commNotifyListener.CommNotify(copyPacket);
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    Console.WriteLine(e.StackTrace);
                }
            }
        }
            
        private void RegisterCommandToComm(Packet command, ManualResetEvent commWakeEvent, bool isTransmitOnly, uint timeout) {
            //
            // register command with comm directory
            // printing a comm directory is synchronized to avoid printing while the
            // collection is being modified
            if (!isTransmitOnly) {
                lock (_commDirectory) {
                    CommDirectoryCard cdc = new CommDirectoryCard();
                    cdc.WakeEvent = commWakeEvent;

                    if (!_commDirectory.ContainsKey(command))
                        _commDirectory.Add(command, cdc);
                }
            }

            //
            // send out data
            Send(command, timeout);
        }

        private ManualResetEvent RegisterResponseToComm(Packet response)
        {
                ManualResetEvent commWakeEvent = null;
                lock (_commDirectory)
                {
                    // search commands for a match
                    // a match is made when the command and the response ID's
                    // are the same - signifying a response to a previous command
                    foreach (Packet command in _commDirectory.Keys)
                    {
                        if (DoesResponseMatchCommand(response, command))
                        {
                            CommDirectoryCard cdc_match = _commDirectory[command];
                            cdc_match.Response = response;
                            commWakeEvent = cdc_match.WakeEvent;
                            break;
                        }
                    }
                }

                // match was not found -- This is a General Comm Response (Always Has Copied)
                lock (_commDirectoryGeneral)
                {
					if (commWakeEvent == null)
						_commDirectoryGeneral.Add(response);
                }

            return commWakeEvent;
        }

        private Packet GetNextResponseFromGeneralComm()
        {
            Packet p = null;

            lock (_commDirectoryGeneral)
            {
                if (_commDirectoryGeneral != null && _commDirectoryGeneral.Count > 0)
                {
                    p = _commDirectoryGeneral[0];
                    _commDirectoryGeneral.Remove(p);
                }
            }

            return p;
        }

        private CommDirectoryCard GetCommDirectoryCard( Packet command ) {

            CommDirectoryCard cd = null;
            lock ( _commDirectory ) {
                if ((command != null) && (_commDirectory != null) && (_commDirectory.ContainsKey(command))) {
                    cd = _commDirectory [ command ];
                }
            }

            return cd;
        }

        private bool DoesResponseMatchCommand ( Packet response, Packet command ) {
            bool matches = false;

            matches = (
                ( command != null ) && // Must have command
                ( command.ID == response.ID ) && // IDS Must Match
                ( IsDestinationValid ( response, command ) ) && // Dest Matches Producer Environment
                ( ( command.ExpectedOpCode == response.OpCode ) || ( response.OpCode == 129 ) ) // Either OpCode Is Expected Or An Error
            );

            return matches;
        }

        private bool IsDestinationValid(Packet response, Packet command) {

            //
            // destinations must either match or the command must
            // not have a destination specified

            uint commandDestination = command.Destination;
            return (
                ( commandDestination.Equals ( 0xFFFFFFFCu ) ) ||
                ( command.Destination.Equals ( uint.MaxValue ) ) ||
                ( command.Destination == response.Source )
            );
        }

        private bool IsOpCodeValid(Packet response, Packet command) {
            return (
                ( command.ExpectedOpCode == response.OpCode ) || // the expected response should be the same as the command
                ( command.ExpectedOpCode == 128 ) // or we are expecting any response
            );
        }

        private void RemovePacketFromCommRegistry(Packet command) {
            //
            // this is outside of the ste above because, we are manipulating
            // COLLECTION independent of the key and are therefore doing this
            // with direct access to our COLLECTION and have yet to re establish
            // our SAFETY mechanisms
            lock (_commDirectory) {
                if (_commDirectory.ContainsKey(command)) {
                    _commDirectory.Remove(command);
                }
            }
        }

        private void ShutDownCommDirectory() {
            //
            // serialize normal operations
            lock (_commDirectory) {
                //
                // iterate entire collection
                foreach (CommDirectoryCard cdc in _commDirectory.Values)
                {
                    //
                    // wake up each sleeping packet
                    ManualResetEvent mre = cdc.WakeEvent;

                    // need to make sure mre is non null
                    // could happen during reset
                    if (mre != null) {
                        try {
                            mre.Set();
                        } catch (Exception) { }

                    }
                }

                //
                // clear collection
                _commDirectory.Clear ( );
            }
        }

        private void Send(Packet packet, uint timeout) {
			if (packet == null)
                return;

			try {
                _connectionAccess.Write(packet.GetTransmition(), (int) timeout);
            } catch ( Exception ) {
                throw new SEExceptionConnectionLostException();
            }

            //
            // when notifying - ensure copies of packets are sent in separate notifications
            if ((_notifyComm) && (this.DataSent != null))
                this.DataSent(packet, Environment.TickCount);
        }

        private void CommReceiveListener ( ) {

            Packet packetTemplate = Packet.GetNewPacket(PacketVersion.B, 512);

            while (_shouldCommRecieveListenerBeActive) {

                try {

                    byte b = _connectionAccess.ReadByte(-1);
                    if (!packetTemplate.Parse(b))
                        continue;

                    Packet incomingPacket = Packet.GetNewPacket(packetTemplate);
                    packetTemplate.Reset();

                    //
                    // notify sent packets of response
                    ManualResetEvent commWakeEvent = RegisterResponseToComm(incomingPacket);

                    //
                    // let anyone who cares know that we have a new packet
                    if ((_notifyComm) && (this.DataReceived != null))
                        this.DataReceived ( incomingPacket, Environment.TickCount);

                    //
                    // The Boolean returned determines if the packet was solicited at a higher level
                    if (commWakeEvent != null)
                    {
                        // notifies its respective thread - continue mode
                        commWakeEvent.Set();
                    }
                    else
                    {
                        _commNotifyGeneralListener.Release();
                    }

                } catch (Exception ) {
                    Thread.Sleep ( 100 );
                }
            }
        }
    }
}
