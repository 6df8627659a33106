/*
 * Parameter-get PLC frame, op code 3 unless a derived type passes another. Its payload is source,
 * destination and as many 16-bit parameter indices as fit in the buffer, all little-endian.
 * ExpectedResponse reports 17 whatever the base constructor was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using GalroMex.PLC.Packets.Base;

namespace GalroMex.PLC.Packets
{
    public class PLCPacketParamGet : PLCPacket
    {
        private const ushort GET_PARAMS_COMMAND = 3;
        private const byte GET_PARAMS_REPLY = 17;

        List<ushort> _indices;
        uint _src;
        uint _dst;

        protected List<ushort> Indices
        {
            get { return _indices; }
        }
        protected uint Source
        {
            get { return _src; }
        }
        protected uint Destination
        {
            get { return _dst; }
        }
        /// <summary>
        /// Expected response is set to the Parameters get response
        /// </summary>
        public override System.Nullable<byte> ExpectedResponse
        {
            // Overrides the null passed to the base constructor, so every instance, including
            // those built through the protected constructor, reports 17.
            get { return GET_PARAMS_REPLY; }
        }

        public PLCPacketParamGet(uint maxDataBufferLength, List<ushort> indices, uint src, uint dst) : this(GET_PARAMS_COMMAND, maxDataBufferLength, indices, src, dst)
        {  
        }

        /// <summary>
        /// Lets derived types reuse this payload layout under a different op code.
        /// </summary>
        protected PLCPacketParamGet(ushort opCode, uint maxDataBufferLength, List<ushort> indices, uint src, uint dst) : base(opCode, maxDataBufferLength, null)
        {
            this._indices = indices;
            this._src = src;
            this._dst = dst;
        }

        protected override byte[] GetDataTransmition()
        {
            MemoryStream data = new MemoryStream(0);
            BinaryWriter dataStream = new BinaryWriter(data);
            dataStream.Write(Source);
            dataStream.Write(Destination);
            int indicesCount = Indices != null ? Indices.Count : 0;
            byte availableLength = GetAvailableDataLength();
            // The room after the two 32-bit addresses, counted in whole indices: a buffer of 64
            // leaves 61 - 8 = 53 bytes, which is 26 indices. Extra indices are dropped without
            // notice, a null list sends none, and Math.Max keeps the count at zero when the
            // addresses alone exceed the room.
            int maxIndices = Math.Max(0, availableLength - 2 * sizeof(uint)) / sizeof(ushort);
            indicesCount = Math.Min(indicesCount, maxIndices);
            for (int i = 0; i < indicesCount; i++)
            {
                dataStream.Write(Indices[i]);
            }
            dataStream.Flush();
            return data.ToArray();
        }
    }
}
