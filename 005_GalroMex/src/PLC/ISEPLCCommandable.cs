/*
 * Contract for a node that transmits PLC data and exposes its address, CommManager and PLCManager.
 */
using GalroMex.SDP;
using GalroMex.PLC;

namespace GalroMex.PLC
{
    public interface ISEPLCCommandable
    {
        void Command_PLC_Transmit(byte[] dataToSend, bool isTransmitOnly);

        uint GetAddress();

        CommManager GetCommManager();

        PLCManager GetPLCBroadcastManager();
    }
}
