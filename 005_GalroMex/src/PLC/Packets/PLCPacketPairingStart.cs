/*
 * Pairing-start PLC frame with op code 8 and no expected response.
 */
using System.Linq;
using System.IO;
using GalroMex.PLC.Packets.Base;

namespace GalroMex.PLC.Packets
{
    public class PLCPacketPairingStart : PLCPacket
    {
        private const ushort PAIRING_START_COMMAND = 8;

        private uint _src;
        private uint _dst;
        private byte _freqs;

        protected uint Source
        {
            get { return _src; }
        }
        protected uint Destination
        {
            get { return _dst; }
        }
        protected byte Frequencies
        {
            get { return _freqs; }
        }

        public PLCPacketPairingStart(uint maxDataBufferLength, uint src, uint dst, byte freqs)
            : base(PAIRING_START_COMMAND, maxDataBufferLength, null)
        {
            this._src = src;
            this._dst = dst;
            this._freqs = freqs;
        }

        /// <summary>
        /// The payload is source, destination and the frequencies byte, 4 + 4 + 1 = 9 bytes, with
        /// both addresses written little-endian by BinaryWriter, so the base class sets the length
        /// byte to 1 + 9 + 2 = 12.
        /// </summary>
        protected override byte[] GetDataTransmition()
        {
            MemoryStream data = new MemoryStream(0);
            BinaryWriter dataStream = new BinaryWriter(data);
            dataStream.Write(Source);
            dataStream.Write(Destination);
            dataStream.Write(Frequencies);
            dataStream.Flush();
            return data.ToArray();
        }
    }
}
