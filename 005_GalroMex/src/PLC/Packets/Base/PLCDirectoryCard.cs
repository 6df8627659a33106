/*
 * Pairs a ManualResetEvent with a response byte array as two settable properties and has no logic
 * of its own.
 */
using System.Threading;

namespace GalroMex.PLC.Packets.Base
{
    public class PLCDirectoryCard
    {
        ManualResetEvent _wakeEvent;
        public ManualResetEvent WakeEvent
        {
            get { return _wakeEvent; }
            set { _wakeEvent = value; }
        }
        byte[] _response;
        public byte[] Response
        {
            get { return _response; }
            set { _response = value; }
        }
    }
}
