/*
 * Builds a PLC packet that sets parameters by index. The payload is the source and the
 * destination, four bytes each, followed by index/value pairs of two plus four bytes. The number
 * of pairs is cut to the shorter of the two lists, or to zero if either list is null, and then to
 * what fits in the available data length.
 */
using System;
using System.IO;
using System.Collections.Generic;

using GalroMex.PLC.Packets.Base;

namespace GalroMex.PLC.Packets {
    public class PLCPacketParamSetVolatile : PLCPacketParamGet {
        private List<uint> _values;
        protected List<uint> Values {
            get { return _values; }
        }

        public override byte? ExpectedResponse {
            get { return 16; }
        }

        public PLCPacketParamSetVolatile(uint maxDataBufferLength, uint src, uint dst, List<ushort> indices, List<uint> values) : base(26, maxDataBufferLength, indices, src, dst) {
            _values = values;
        }

        protected override byte[] GetDataTransmition() {
            MemoryStream sOut = new MemoryStream(0);
            BinaryWriter writer = new BinaryWriter(sOut);

            writer.Write(Source);
            writer.Write(Destination);

            int maxPairs = ((Indices != null) && (Values != null)) ? Math.Min(Indices.Count, Values.Count) : 0;
            byte bufferLength = GetAvailableDataLength();
            // Example: 40 available bytes leave 32 after the two addresses, so 32 / 6 gives 5
            // pairs; with fewer than 8 bytes, Math.Max clamps to zero and no pairs are written.
            int maxByteSpace = Math.Max(0, bufferLength - 2 * sizeof(uint)) / (sizeof(ushort) + sizeof(uint));
            maxPairs = Math.Min(maxPairs, maxByteSpace);

            for (int i = 0; i < maxPairs; i++) {
                writer.Write(Indices[i]);
                writer.Write(Values[i]);
            }
            writer.Flush();

            return sOut.ToArray();
        }
    }
}
