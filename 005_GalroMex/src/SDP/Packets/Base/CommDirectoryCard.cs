/*
 * Directory entry holding a wake event and a response packet, both settable properties with no
 * checks or locking.
 */
using System.Threading;

namespace GalroMex.SDP.Packets.Base
{
    /// <summary>
    /// This represents the entry in the community directory.
    /// </summary>
    public class CommDirectoryCard
    {
        private ManualResetEvent _wakeEvent;
        private Packet _response;

        public ManualResetEvent WakeEvent
        {
            get { return _wakeEvent; }
            set { _wakeEvent = value; }
        }

        public Packet Response
        {
            get { return _response; }
            set { _response = value; }
        }  
    }
}
