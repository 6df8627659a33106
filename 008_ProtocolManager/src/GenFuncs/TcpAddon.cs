/*
 * Opens a TCP socket with a time limit by starting an asynchronous connect and waiting on a static
 * event that the completion callback sets. ConnectTCP and its callback share static state, namely
 * the two events, the pending socket and any captured error, so a lock lets only one connect run
 * at a time. The result is a connected socket, the connect's own exception, or an exception after
 * Timeout milliseconds.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace GenFuncs
{
    public class TcpAddon
    {
        public static ManualResetEvent SocketConnected = new ManualResetEvent(false);
        public static ManualResetEvent SocketTimeout = new ManualResetEvent(false);
        private static readonly object ConnectLock = new object();
        private static Socket PendingSocket;
        private static Exception ConnectError;
	
        /// <summary>
        /// TCP connect event.
        /// </summary>
        private static void ConnectTCPCallback(IAsyncResult ar)     
        { 
	        try   
	        { 
		        // Once the caller has given up, the callback returns without touching the shared
		        // state.
		        if(SocketTimeout.WaitOne(0,false))
			        return;
              
                Socket s = (Socket)ar.AsyncState;     
                s.EndConnect(ar);
                SocketConnected.Set();
	    }    
            catch(Exception ex)        
            {        
                // Records a failure only for the current call's socket and only before the
                // timeout, so the error ConnectTCP sees belongs to its own attempt.
                if(ar.AsyncState == PendingSocket && !SocketTimeout.WaitOne(0,false))
                {
                    ConnectError = ex;
                    SocketConnected.Set();
                }
            }    
        }

        /// <summary>
        /// TCP connect function. Match every System.Net.Sockets.Socket.Connect.
        /// This function waits until a successful connection is made, 
        /// throws the connect error as soon as the connect fails, or an exception on timeout.
        /// </summary>
        public static Socket ConnectTCP(string Host, int Port, int Timeout)
        {
          lock (ConnectLock)
          {
            Socket sock = new Socket(AddressFamily.InterNetwork,
                                        SocketType.Stream,
                                        ProtocolType.Tcp);

            // Wait for successful connection
            SocketTimeout.Reset();
            // All shared state is reset before BeginConnect, because the callback may run before
            // BeginConnect returns.
            SocketConnected.Reset();
            ConnectError = null;
            PendingSocket = sock;

            sock.BeginConnect(Host,
                              Port,
                              new AsyncCallback(ConnectTCPCallback), sock);

            if (SocketConnected.WaitOne(Timeout, false))
            {
                if (ConnectError != null)
                {
                    sock.Close();
                    throw ConnectError;
                }
                return sock;
            }
            else
            {
                // Set before Close: closing makes the pending connect fail, and this flag makes
                // the callback ignore that failure.
                SocketTimeout.Set();
                sock.Close();
                throw new Exception("Host Not Found");
            }
          }
        }   
    }
}
