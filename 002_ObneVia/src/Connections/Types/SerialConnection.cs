using System;
using System.IO.Ports;
namespace ObneVia.Connections.Types
{
    /// <summary>
    /// Creates a communication channel over a serial port
    /// </summary>
    public class SerialConnection : Connection
    {
        private SerialPort _serialPort;

        private readonly string _param_basePort;
        private readonly int _param_baudRate;
        private readonly Parity _param_parity;
        private readonly int _param_dataBitCount;
  
        /// <summary>
        /// Checks to see if the connection is alive and well
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                bool tmpIsConnected;
                lock (_isConnectionSynchObj)
                {
                    tmpIsConnected = _serialPort != null && _serialPort.IsOpen; 
                }
                return tmpIsConnected;
            }
        }

        /// <summary>
        /// Default constructor for SerialConnection
        /// Note: This does not by itself open, or attempt an actual connection, for to do as such, please use the OpenConnection method
        /// </summary>
        /// <param name="port">Serial device and port (e.g. COM9)</param>
        /// <param name="baudRate">Serial speed (e.g. 9600)</param>
        /// <param name="parity">Expected parity format of the connection (e.g. None, Even, Odd, etc)</param>
        /// <param name="dataBitCount">Encoding format (e.g. 8)</param>
        public SerialConnection(string port, uint baudRate, uint parity, uint dataBitCount)
        {
            _param_basePort = port;
            _param_baudRate = (int)baudRate;
            _param_parity = (System.IO.Ports.Parity)(int)parity;
            _param_dataBitCount = (int)dataBitCount;

            RemoteConnection = false;
        }

        /// <summary>
        /// Opens the connection
        /// </summary>
        public override void OpenConnection()
        {
            if (_serialPort != null && _serialPort.PortName.ToLower() != _param_basePort.ToLower())
            {
                throw new Exceptions.SEExceptionConnectionAlreadyOpen("TCP Connection is already open");
            }

            if (_serialPort == null)
            {
                SetPort();
            }
            
            if (_serialPort != null && !_serialPort.IsOpen)
            {
                _serialPort.Open();
                _stream = _serialPort.BaseStream;
            }
        }

        protected override void CloseConnection(bool isUserInited)
        {
            if (_serialPort != null)
            {
                _serialPort.Close();
            }

            if (_serialPort != null)
            {
                _serialPort.Dispose();
            }
            _serialPort = null;
            base.CloseConnection(isUserInited);
        }

        private void SetPort()
        {
            _serialPort = new SerialPort(_param_basePort, _param_baudRate, _param_parity, _param_dataBitCount);
            _serialPort.Handshake = Handshake.None;
            _serialPort.RtsEnable = true;
            _serialPort.DtrEnable = true;
            _serialPort.ReadTimeout = 0;
        }
    }
}
