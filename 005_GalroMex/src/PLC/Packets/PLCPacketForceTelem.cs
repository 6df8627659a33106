/*
 * Builds a PLC packet whose payload is only the destination address, which BinaryWriter writes as
 * four little-endian bytes.
 */
using System.IO;

using GalroMex.PLC.Packets.Base;

namespace GalroMex.PLC.Packets {
    public class PLCPacketForceTelem : PLCPacket {
        private uint _dst;
        protected uint Destination {
            get { return _dst; }
        }

        public PLCPacketForceTelem(uint maxDataBufferLength, uint dst) : base(5, maxDataBufferLength, null) {
            _dst = dst;
        }

        protected override byte[] GetDataTransmition() {
            // The stream grows as needed, and ToArray returns only the four bytes written.
            MemoryStream sOut = new MemoryStream(0);
            BinaryWriter writer = new BinaryWriter(sOut);

            writer.Write(Destination);

            return sOut.ToArray();
        }
    }
}
