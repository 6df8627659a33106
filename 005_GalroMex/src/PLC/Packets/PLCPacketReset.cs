/*
 * Reset command whose data is only the destination address, written as a little-endian 32-bit
 * value; the base receives null as its third argument.
 */
using GalroMex.PLC.Packets.Base;
using System.IO;
using BellaZa;

namespace GalroMex.PLC.Packets
{
    public class PLCPacketReset : PLCPacket
    {
        private uint _dst;
        protected uint Destination { get { return _dst; } }

        public PLCPacketReset(uint maxDataBufferLength, uint dst) :
            base(2, maxDataBufferLength, null)
        {
            _dst = dst;
        }

        protected override byte[] GetDataTransmition()
        {
            MemoryStream tempStream = new MemoryStream(0);
            BinaryWriter transmissionWriter = new BinaryWriter(tempStream);

            transmissionWriter.Write(Destination);

            transmissionWriter.Flush();

            return tempStream.ToArray();
        }
    }
}
