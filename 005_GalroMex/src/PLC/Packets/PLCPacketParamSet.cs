/*
 * Builds the data part of a parameter-set PLC command: the source and destination, followed by
 * index/value pairs cut down to fit the available data length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalroMex.PLC.Packets.Base;
using BellaZa;

namespace GalroMex.PLC.Packets
{
    public class PLCPacketParamSet : PLCPacketParamGet
    {
        private List<uint> _values;
        protected List<uint> Values { get { return _values; } }
        public override byte? ExpectedResponse { get { return 0x10; } }

        public PLCPacketParamSet(uint maxDataBufferLength, uint src, uint dst, List<ushort> indices, List<uint> values) :
            base(4, maxDataBufferLength, indices, src, dst)
        {
            _values = values; 
        }

        protected override byte[] GetDataTransmition()
        {
            MemoryStream tempStream = new MemoryStream(0);
            BinaryWriter transmissionWriter = new BinaryWriter(tempStream);

            transmissionWriter.Write(Source);
            transmissionWriter.Write(Destination);

            // Null lists yield no pairs, and lists of unequal length are cut to the shorter one.
            int availableLength = (Indices != null && Values != null) ? Math.Min(Indices.Count, Values.Count) : 0;
            byte availableDataLength = GetAvailableDataLength();
            // Two uints are reserved for the addresses, and each pair takes a ushort plus a uint,
            // which is six bytes. For example, 50 available bytes give (50 - 8) / 6 = 7 pairs, and
            // 5 bytes give 0.
            int maxElements = Math.Max(0, availableDataLength - 2 * sizeof(uint)) / (sizeof(ushort) + sizeof(uint));

            availableLength = Math.Min(availableLength, maxElements);

            for (int i = 0; i < availableLength; i++)
            {
                transmissionWriter.Write(Indices[i]);
                transmissionWriter.Write(Values[i]);
            }

            transmissionWriter.Flush();

            return tempStream.ToArray();
        }
    }
}
