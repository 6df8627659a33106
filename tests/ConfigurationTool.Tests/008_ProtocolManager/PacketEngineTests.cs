/*
 * Sends two packets through one XPacketEngine into a MemoryStream, rewinds it and reads them back
 * with a second engine. A further receive on the exhausted stream must time out with an
 * ApplicationException.
 */
using System;
using System.IO;
using ProtocolManager;
using Xunit;

namespace ConfigurationTool.Tests.ProtocolManagerTests
{
    public class PacketEngineTests
    {
        [Fact]
        public void SentPacketsAreReceivedAndSilenceTimesOut()
        {
            MemoryStream wire = new MemoryStream();
            XPacketEngine sender = new XPacketEngine(wire);
            XPacket empty = new XPacket();
            empty.m_Code = (ushort)ProtCodes.PROT_CMD_MISC_GET_TYPE;
            empty.Flush();
            sender.Send(empty);
            XPacket full = new XPacket();
            full.m_Code = (ushort)ProtCodes.PROT_RESP_MISC_GET_TYPE;
            full.Writer.Write((ushort)0x300);
            full.Flush();
            sender.Send(full);

            // Rewinding makes the receiver start at the first byte of the first packet; without it
            // the stream would be at its end.
            wire.Position = 0;
            XPacketEngine receiver = new XPacketEngine(wire);
            XPacket got = new XPacket();
            receiver.Receive(got, 1000);
            Assert.Equal(empty.m_Code, got.m_Code);
            Assert.Equal(0, got.m_Len);
            // The same XPacket is reused, so this receive replaces the first packet's code.
            receiver.Receive(got, 1000);
            Assert.Equal(full.m_Code, got.m_Code);
            Assert.Equal(0x300, got.Reader.ReadUInt16());
            Assert.ThrowsAny<ApplicationException>(() => receiver.Receive(got, 200));
        }
    }
}
