/*
 * Drives AT command exchanges over a connection object built at run time by reflection. The
 * constructor creates the connection, StartConnection opens it and wraps it in a ConnectionAccess,
 * and SendReceive writes one command and then reads CR/LF-terminated lines until the command's
 * expected end line arrives or a read fails. SendReceive needs StartConnection to have succeeded
 * first. CloseConnection drops both objects, and this instance cannot reopen afterwards because
 * its connection reference is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using GalroMex.AT.Base;
using ObneVia;
using ObneVia.Connections;

namespace GalroMex.AT
{
    public class ATManager
    {
        private const int DEFAULT_TIMEOUT = 1000;

        private Connection        _connection;
        private ConnectionAccess  _connectionAccess;

        public bool IsConnected
        {
            get { return (_connection != null && _connection.IsConnected); }
        }

        /// <summary>
        /// GetConstructor returns null when no public constructor of cp.ConnectionType matches
        /// cp.ParameterTypes, and the Invoke call then throws; the connection is only built here,
        /// not opened.
        /// </summary>
        public ATManager(ConnectionParams cp)
        {
            ConstructorInfo constructorInfoObj;
            constructorInfoObj = cp.ConnectionType.GetConstructor(cp.ParameterTypes);
            _connection = (Connection)constructorInfoObj.Invoke(cp.Parameters);
        }
    
        public bool StartConnection()
        {
            bool isConnected = false;
            if (_connection != null)
            {
                // IsConnected is checked after opening, so the access wrapper is only created over
                // an open connection; a failed open returns false and leaves _connectionAccess
                // unchanged.
                _connection.OpenConnection();
                if (_connection.IsConnected)
                {
                    _connectionAccess = new ConnectionAccess((Stream)_connection);
                    isConnected = true;
                }
            }
            return isConnected;
        }

        public void CloseConnection()
        {
            if (_connection != null)
            {
                // Errors from closing are swallowed so the access wrapper below is still disposed;
                // once the reference is cleared, StartConnection returns false from then on.
                try
                {
                    _connection.CloseConnection();
                }
                catch (Exception)
                {
                }
                _connection = null;
            }
            if (_connectionAccess != null)
            {
                _connectionAccess.Dispose();
                _connectionAccess = null;
            }
        }

        /// <summary>
        /// Send an AT command to the module and get its response using the default timeout of 1 second.
        /// </summary>
        /// <param name="command">Command</param>
        public string[] SendReceive(ATPacket command)
        {
            return SendReceive(command, null);
        }
        /// <summary>
        /// Send an AT command to the module and get its response.
        /// </summary>
        public string[] SendReceive(ATPacket command, int? timeOutInMiliSec)
        {
            // Returns null when the command is null or the write fails, including when
            // StartConnection never ran and _connectionAccess is null, since the outer handler
            // catches that; once the write succeeds it returns the lines gathered so far, even if
            // the end line never came.
            List<string> response = null;
            int timeoutToUse = timeOutInMiliSec.HasValue ? timeOutInMiliSec.Value : DEFAULT_TIMEOUT;
            try
            {
                if (command == null)
                {
                    return null;
                }
                // INITIATE
                string atTransmition = command.GetTransmition();
                System.Diagnostics.Trace.WriteLine("Sending   AT: " + command.GetTransmition());
                _connectionAccess.Write(atTransmition, timeoutToUse);

                response = new List<string>(0);
                while (true)
                {
                    try
                    {
                        // if we actually have something, and it's what we are waiting for, we take it
                        if (response != null && response.Count > 0)
                        {
                            // The loop stops only when the latest kept line equals
                            // ExpectedEndResponse exactly; the check runs before each read, so the
                            // end line finishes the exchange without waiting for more bytes.
                            string lastLine = response[response.Count - 1];
                            if (lastLine.Equals(command.ExpectedEndResponse))
                            {
                                break;
                            }
                        }

                        // this is not what we expected, read the next line
                        bool crArrived = false;
                        bool nlArrived = false;
                        List<byte> receiveBuffer = new List<byte>(0);
                        // Collects bytes until both a CR and an LF have been seen, in either order
                        // and not necessarily adjacent; the same timeout is passed to each
                        // ReadByte call.
                        while (crArrived == false || nlArrived == false)
                        {
                            byte readChar = _connectionAccess.ReadByte(timeoutToUse);
                            receiveBuffer.Add(readChar);
                            if (readChar == 0x0D) // == '\r'
                            {
                                crArrived = true;
                            }
                            else if (readChar == 0x0A) // == '\n'
                            {
                                nlArrived = true;
                            }
                        }

                        StringBuilder responseBuffer = new StringBuilder(0);
                        int byteCount = receiveBuffer.Count;
                        for (int i = 0; i < byteCount; i++)
                        {
                            byte currentChar = receiveBuffer[i];
                            char toAppend = (char)currentChar;
                            responseBuffer.Append(toAppend);
                        }
                        string receivedString = responseBuffer.ToString();
                        // Backspace characters and the CR LF pair are removed and the rest is
                        // trimmed, so the bytes "OK\r\n" give "OK" and a bare "\r\n" gives an
                        // empty line.
                        receivedString = receivedString.Replace("\x08", "");
                        receivedString = receivedString.Replace("\r\n", "");
                        receivedString = receivedString.Trim();
                        // Lines containing the command text are dropped; with an empty Body every
                        // line contains it, so nothing is kept and the loop ends only on a read
                        // failure.
                        if (receivedString.Contains(command.Body) == false)
                        {
                            response.Add(receivedString);
                        }
                    }
                     catch (System.TimeoutException) // if something bad happened
                    {
                        // A timeout or any other read error ends the exchange and keeps the lines
                        // gathered so far.
                        break;
                    }
                     catch (Exception)
                     {
                         break;
                     }
                }
            }
            catch (Exception)
            {
            }

            if (response == null)
            {
                return null;
            }
            return response.ToArray();
        }
    }
}
