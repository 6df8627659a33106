/*
 * Version A packet that serializes and parses frames starting with a fixed four-byte barker.
 * GetTransmition writes the frame with the opcode temporarily converted to its version 1 form, and
 * GetCheckSum adds the header fields and data into a 16-bit sum. Parse handles only the fourth
 * source byte itself and passes every other state to the base packet.
 */
using System.Linq;
using System.IO;
using GalroMex.SDP.Packets.Base;
using GalroMex.SDP;

namespace GalroMex.SDP.Packets
{
    public class PacketA : Packet
    {
        public PacketA(uint maxDataBufferLength)
            : base(PacketVersion.A, new byte[] { 0x12, 0x34, 0x56, 0x78 }, maxDataBufferLength)
        {

        }

        public PacketA(Packet packet)
            : base(packet)
        {

        }

        public override byte[] GetTransmition()
        {
            ushort tempOpCode = OpCode;

            // The conversion is undone before returning, so the object keeps its version 2 opcode
            // while the checksum written below uses the converted one.
            OpCode = ProtocolConverter.Ver2ToVer1Conv(OpCode);

            MemoryStream tempStream = new MemoryStream(0);
            BinaryWriter transmissionWriter = new BinaryWriter(tempStream);
            transmissionWriter.Write(Barker.ToArray(), 0, BarkerLength);

            ushort theLength = (ushort)Length;

            transmissionWriter.Write(theLength);
            // The ones' complement of the length follows it; for example, length 5 is written as
            // 0x0005 and then 0xFFFA.
            transmissionWriter.Write((ushort)~theLength);
            transmissionWriter.Write(ID);

            transmissionWriter.Write(Destination);
            transmissionWriter.Write(OpCode);

            transmissionWriter.Write(Data, 0, theLength);

            transmissionWriter.Write(GetCheckSum());

            OpCode = tempOpCode;

            return tempStream.ToArray();
        }

        public override bool Parse(byte parseData)
        {
            // The victory conditions are that we complete the parse for a given packet.
            Packet.ReceivePacketState tempState = ReceiveState;

            switch (tempState)
            {

                case Packet.ReceivePacketState.PACKET_READ_SRC4:
                    Source |= (uint)parseData << 24;
                    // The frame carries a single address, so the destination is set to the fully
                    // read source.
                    Destination = Source;
                    StateSkip(4);
                    break;
                default:
                    return base.Parse(parseData);
            }

            return ParsingDone;
        }

        /// <summary>
        /// this function returns the check sum of the packet
        /// </summary>
        public override ushort GetCheckSum()
        {
            ushort checkSum = 0;

            checkSum += ID;
            checkSum += OpCode;

            // The destination adds as two 16-bit halves and each data byte adds on its own, with
            // the ushort sum wrapping on overflow; for example, destination 0x00010002 contributes
            // 0x0001 plus 0x0002.
            checkSum += (ushort)(Destination >> 16);
            checkSum += (ushort)(Destination & 0x0000FFFF);

            for (int i = 0; i < Length; i++)
            {
                checkSum += Data[i];
            }

            return checkSum;
        }
    }
}
