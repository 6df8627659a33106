using System;
using System.Net.Sockets;
using System.Threading;

namespace GenFuncs
{
    public class TcpAddon
    {
        public static ManualResetEvent SocketConnected = new ManualResetEvent(false);
        public static ManualResetEvent SocketTimeout = new ManualResetEvent(false);
	
        /// <summary>
        /// TCP connect event.
        /// </summary>
        private static void ConnectTCPCallback(IAsyncResult ar)     
        { 
	        try   
	        { 
		        if(SocketTimeout.WaitOne(0,false))
			        return;
              
                Socket s = (Socket)ar.AsyncState;     
                s.EndConnect(ar);
                SocketConnected.Set();
	    }    
            catch(Exception)        
            {        
            }    
        }

        /// <summary>
        /// TCP connect function. Match every System.Net.Sockets.Socket.Connect.
        /// This function waits until a successful connection is made, 
        /// throws an exception on timeout.
        /// </summary>
        public static Socket ConnectTCP(string Host, int Port, int Timeout)
        {
            Socket sock = new Socket(AddressFamily.InterNetwork,
                                        SocketType.Stream,
                                        ProtocolType.Tcp);

            // Wait for successful connection
            SocketTimeout.Reset();
            SocketConnected.Reset();

            sock.BeginConnect(Host,
                              Port,
                              new AsyncCallback(ConnectTCPCallback), sock);

            if (SocketConnected.WaitOne(Timeout, false))
            {
                return sock;
            }
            else
            {
                SocketTimeout.Set();
                sock.Close();
                throw new Exception("Host Not Found");
            }
        }   
    }
}
