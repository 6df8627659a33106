/*
 * Version B packet with a four-byte barker and a four-byte source field. GetTransmition writes
 * barker, length, inverted length, ID, source, destination and op code, each little-endian, then
 * Length data bytes and the checksum, which matches what Packet.Parse reads. GetCheckSum is used
 * both for sending and for checking received frames.
 */
using System;
using System.Linq;
using System.IO;
using GalroMex.SDP.Packets.Base;

namespace GalroMex.SDP.Packets
{
    public class PacketB : Packet
    {
        public PacketB(uint maxDataBufferLength) : base(PacketVersion.B, new byte[] { 0x12, 0x34, 0x56, 0x79 }, maxDataBufferLength)
        {
        }
        public PacketB(Packet packet) : base(packet)
        {
        }

        public override byte[] GetTransmition()
        {
            MemoryStream memStream = new MemoryStream(0);
            BinaryWriter writer = new BinaryWriter(memStream);
            // Length goes to the wire as 16 bits, followed by its ones' complement, so 5 becomes
            // 05 00 FA FF.
            writer.Write(Barker.ToArray(), 0, BarkerLength);
            UInt16 length = (UInt16)Length;
            writer.Write(length);
            writer.Write((UInt16)~length);
            writer.Write(ID);
            writer.Write(Source);
            writer.Write(Destination);
            writer.Write(OpCode);
            writer.Write(Data, 0, length);
            writer.Write(GetCheckSum());
            return memStream.ToArray();
        }
        public override bool Parse(byte b)
        {
            switch (ReceiveState)
            {
                case ReceivePacketState.PACKET_READ_SRC4:
                    // Fourth and highest byte of the source address, which the base switch leaves
                    // unhandled.
                    Source |= (UInt32)(b << 24);
                    StateNext();
                    break;
                default:
                    return base.Parse(b);
            }
            return ParsingDone;
        }
        public override UInt16 GetCheckSum()
        {
            UInt16 chkSum = 0x5A5A;
            chkSum = GalroMex.Utils.Crc16.CalcUint16MsbFirst(chkSum, ID);
            chkSum = GalroMex.Utils.Crc16.CalcUint32MsbFirst(chkSum, Source);
            chkSum = GalroMex.Utils.Crc16.CalcUint32MsbFirst(chkSum, Destination);
            chkSum = GalroMex.Utils.Crc16.CalcUint16MsbFirst(chkSum, OpCode);
            // The header fields are fed through the Crc16 helpers from 0x5A5A, then the first
            // Length data bytes. After parsing, Length equals the count of received data bytes, so
            // the same sum checks incoming frames.
            chkSum = GalroMex.Utils.Crc16.Calc(chkSum, Data, Length);
            return chkSum;
        }
    }
}
