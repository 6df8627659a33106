/*
 * Round-trips PacketB frames through GetTransmition and byte-by-byte Parse. The tests check that
 * one flipped bit, in the body or in the length field, keeps the frame from parsing, and pin the
 * checksum of a packet whose ID, addresses and opcode are all zero to a fixed value.
 */
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using Xunit;

namespace ConfigurationTool.Tests.GalroMexTests
{
    public class PacketBTests
    {
        /// <summary>
        /// Appends each payload item in order, then calls FlushData. CommManagerTests also uses
        /// Build to make its requests and replies.
        /// </summary>
        internal static PacketB Build(ushort id, uint src, uint dst, ushort opCode, params object[] data)
        {
            PacketB packet = new PacketB(Packet.LENGTH_DATA_BUFFER_DEFAULT);
            packet.ID = id;
            packet.Source = src;
            packet.Destination = dst;
            packet.OpCode = opCode;
            foreach (object item in data)
                packet.Append(item);
            packet.FlushData();
            return packet;
        }

        /// <summary>
        /// Parses a frame byte by byte and hands out a copy to read from, as CommManager does.
        /// </summary>
        internal static PacketB Parse(byte[] frame)
        {
            PacketB parsed = new PacketB(Packet.LENGTH_DATA_BUFFER_DEFAULT);
            foreach (byte b in frame)
            {
                // Returns at the first byte for which Parse reports true, as a copy made by
                // GetNewPacket. If no byte does, the result is null, which is what the two
                // corruption tests check.
                if (parsed.Parse(b))
                    return (PacketB)Packet.GetNewPacket(parsed);
            }
            return null;
        }

        [Fact]
        public void SerializedPacketParsesBackWithItsFields()
        {
            byte[] frame = Build(7, 0xFFFFFFFD, 0x7F101234, 0x12, (ushort)3, (uint)0xCAFE).GetTransmition();

            PacketB parsed = Parse(frame);

            Assert.NotNull(parsed);
            Assert.Equal(7, parsed.ID);
            Assert.Equal(0xFFFFFFFDu, parsed.Source);
            Assert.Equal(0x7F101234u, parsed.Destination);
            Assert.Equal(0x12, parsed.OpCode);
            // Length counts only the payload: the ushort 3 and the uint 0xCAFE give 2 + 4 = 6.
            Assert.Equal(6, parsed.Length);
            // Each listener reads its own copy, so writing into another copy changes nothing here.
            Packet.GetNewPacket(parsed).Append((uint)0xDEADBEEF);
            Assert.Equal((ushort)3, parsed.RetrieveUInt16());
            Assert.Equal(0xCAFEu, parsed.RetrieveUInt32());
        }

        [Fact]
        public void FrameWithCorruptedByteIsDropped()
        {
            byte[] frame = Build(7, 1, 2, 0x12, (uint)0xCAFE).GetTransmition();
            frame[frame.Length - 4] ^= 0x01;

            Assert.Null(Parse(frame));
        }

        [Fact]
        public void LengthThatDisagreesWithItsComplementIsDropped()
        {
            byte[] frame = Build(7, 1, 2, 0x12, (uint)0xCAFE).GetTransmition();
            frame[6] ^= 0x01;

            Assert.Null(Parse(frame));
        }

        [Fact]
        public void ChecksumIsCcittOverTheHeaderFieldsAndData()
        {
            // CRC-16/CCITT from 0x5A5A, high byte first, over ID, source, destination and opcode.
            Assert.Equal(0xE487, Build(0, 0, 0, 0).GetCheckSum());
        }
    }
}
