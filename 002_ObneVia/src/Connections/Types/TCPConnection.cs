/*
 * Opens a TCP link to a host that is resolved once, at construction, and hands the link's stream
 * to the base class as _stream. OpenConnection creates a TcpClient and starts an asynchronous
 * connect whose callback signals an event. The calling thread waits at most TCP_CONNECTION_TIMEOUT
 * milliseconds for that signal and takes the stream only if the client then reports connected.
 * CloseConnection disconnects and drops the client before the base drops the stream, so the next
 * OpenConnection, such as the one Reconnect makes, builds a new client.
 */
namespace ObneVia.Connections.Types
{
    using ObneVia.Exceptions;
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// This is the default and basic type of connection:
    /// a TCP based connection to some receiver.
    /// </summary>
    public class TCPConnection : Connection
    {
        /// <summary>
        /// Milliseconds the connect wait lasts, so an unreachable host costs about three seconds
        /// for each reconnect attempt.
        /// </summary>
        protected const int TCP_CONNECTION_TIMEOUT = 3000;

        private ManualResetEvent _notifyConnectionTimeout;
        private readonly IPAddress _param_ip;
        private readonly int _param_port;
        private TcpClient _tcpClient;

        public override bool IsConnected
        {
            get
            {
                bool connectionIsAlive;
                lock (_isConnectionSynchObj)
                {
                    // TcpClient.Connected reflects the state as of the last socket operation; it
                    // does not probe the peer.
                    connectionIsAlive = _tcpClient != null && _tcpClient.Connected;
                }
                return connectionIsAlive;
            }
        }


        public TCPConnection(string ip, uint port)
        {
            try
            {
                // Only the first resolved address is used. A name that fails to resolve, or
                // resolves to nothing, ends in SEConnectionAccessException.
                _param_ip = Dns.GetHostAddresses(ip)[0];
                _param_port = (int)port;

                RemoteConnection = false;
            }
            catch (Exception)
            {
                throw new SEConnectionAccessException("TCP Connection cannot be established!");
            }
        }

        public override void OpenConnection()
        {
            IPEndPoint newDestination = new IPEndPoint(_param_ip, _param_port);
            if (_tcpClient != null && !_tcpClient.Connected)
            {
                _tcpClient.Close();
                _tcpClient = null;
            }
            // Refuses a second open while a client exists whose remote endpoint differs from the
            // target endpoint.
            if (_tcpClient != null && !_tcpClient.Client.RemoteEndPoint.Equals(newDestination))
            {
                throw new SEExceptionConnectionAlreadyOpen("TCP Connection is already open");
            }

            if (_tcpClient == null)
            {
                //This will potentially set _tcpClient
                LogToClient();
            }

            // The wait can end with the client still unconnected. In that case _stream is left as
            // it was, and the base retry loops try again.
            if (_tcpClient != null && _tcpClient.Connected)
            {
                _stream = _tcpClient.GetStream();
            }
        }

        protected override void CloseConnection(bool isUserInited)
        {
            if (_tcpClient != null)
            {
                if (_tcpClient.Connected)
                {
                    _tcpClient.Client.Disconnect(false);
                }
                _tcpClient.Close();
            }
            _tcpClient = null;

            //Do any common stream cleanup
            base.CloseConnection(isUserInited);
        }

        private void LogToClient()
        {
            _tcpClient = new TcpClient();
            _tcpClient.Client.Blocking = true;
            // This socket is used only as the state object of the asynchronous connect, and it is
            // closed once the wait ends.
            Socket tcpSktConnection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                if (_notifyConnectionTimeout == null)
                {
                    _notifyConnectionTimeout = new ManualResetEvent(false);
                }
                _notifyConnectionTimeout.Reset();

                _tcpClient.BeginConnect(_param_ip, _param_port, LogToClientCallback, tcpSktConnection);

                //Wait up to N milliseconds to connect, at which point we close
                if (!_notifyConnectionTimeout.WaitOne(TCP_CONNECTION_TIMEOUT))
                {
                    throw new TimeoutException();
                }
            }
            catch (TimeoutException)
            {
                tcpSktConnection.Close();
                tcpSktConnection = null;

                //Close the TCP Client and reset it to null
                if (_tcpClient != null)
                {
                    _tcpClient.Close();
                    _tcpClient = null;
                }
            }
            finally
            {
                //Clean up resources
                if (tcpSktConnection != null)
                {
                    tcpSktConnection.Close();
                }
                _notifyConnectionTimeout.Close();
                // The event is disposed here even if the connect has not finished yet, which is
                // why the callback checks for null and swallows errors.
                _notifyConnectionTimeout = null;
            }
        }


        private void LogToClientCallback(IAsyncResult result)
        {
            try
            {
                TcpClient client = _tcpClient;
                if (client != null)
                {
                    client.EndConnect(result);
                }
            }
            catch (Exception) { }

            try
            {
                //If the initial Set hasn't occured yet, it does now
                if (_notifyConnectionTimeout != null)
                {
                    // A late callback can find the event already closed; the catch below absorbs
                    // the resulting exception.
                    _notifyConnectionTimeout.Set();
                }
            }
            catch (Exception) { }
        }
    }
}
