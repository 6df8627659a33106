/*
 * Pairing-data PLC frame with op code 9 and no expected response. Its payload is only the 32-bit
 * source address, written little-endian by BinaryWriter, so the base class frames four data bytes
 * under a length of 7.
 */
using System.Linq;
using System.IO;
using GalroMex.PLC.Packets.Base;

namespace GalroMex.PLC.Packets
{
    public class PLCPacketPairingData : PLCPacket
    {
        private const ushort PAIRING_DATA_COMMAND = 9;

        private uint _src;

        protected uint Source
        {
            get { return _src; }
        }

        public PLCPacketPairingData(uint maxDataBufferLength, uint src)
            : base(PAIRING_DATA_COMMAND, maxDataBufferLength, null)
        {
            this._src = src;
        }

        protected override byte[] GetDataTransmition()
        {
            MemoryStream data = new MemoryStream(0);
            BinaryWriter dataStream = new BinaryWriter(data);
            dataStream.Write(Source);
            dataStream.Flush();
            return data.ToArray();
        }
    }
}
