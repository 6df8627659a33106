/*
 * Receiver of packets: it takes one, returns a bool and describes itself.
 */
using GalroMex.SDP.Packets.Base;

namespace GalroMex.SDP {
    public interface ISECommNotifiable {
        bool CommNotify(Packet response);

        string GetListenerDescription();
    }
}
