/*
 * Builds an XProtocol over a serial port and reports the assembly version. The string overload
 * opens a port with no parity, 8 data bits, no handshake and RTS and DTR raised. It then passes
 * the port to the SerialPort overload, which wraps the port's BaseStream.
 */
using System;
using Microsoft.Win32;
using System.IO.Ports;
using ProtocolManager;

namespace DorneRel
{
    public class DorneRel
    {

        public static string GetVer()
        {
            return (System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }
        public static XProtocol CreateProtocolOverSerial(SerialPort SP)
        {
            System.IO.StreamReader SR = new System.IO.StreamReader(SP.BaseStream);
            XProtocol Prot = new XProtocol(SP.BaseStream);
            Prot.SetAddr(0);
            Prot.SetDelay(0);
            return (Prot);
        }
        public static XProtocol CreateProtocolOverSerial(string ComPort, int BaudRate)
        {
            SerialPort SP = new SerialPort(ComPort, BaudRate, Parity.None, 8);
            SP.Handshake = Handshake.None;
            SP.RtsEnable = true;
            SP.DtrEnable = true;
            // Nothing here closes the port, so it must stay open for as long as the returned
            // protocol uses its stream.
            SP.Open();
            return(CreateProtocolOverSerial(SP));
        }
    }

}
