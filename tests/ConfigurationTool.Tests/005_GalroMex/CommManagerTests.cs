/*
 * Runs CommManager over a real loopback TCP connection against a responder thread that answers
 * once. The test checks that SendReceive hands back the reply whose ID matches the request, even
 * when a reply under another ID arrives first.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using ObneVia.Connections;
using ObneVia.Connections.Types;
using Xunit;

namespace ConfigurationTool.Tests.GalroMexTests
{
    public class CommManagerTests
    {
        /// <summary>
        /// Answers one request on a loopback port: first a reply under another ID, then the
        /// matching one, both from the addressed device.
        /// </summary>
        private static int StartResponder(ushort replyOpCode, out Thread thread)
        {
            // Port 0 lets the OS pick a free port; the chosen port is read back from LocalEndpoint
            // after Start.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            thread = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    PacketB request = new PacketB(512);
                    // Feeds bytes from the stream until Parse reports a complete frame; nothing
                    // after that first request is read.
                    while (!request.Parse((byte)stream.ReadByte())) { }
                    // Replies go out as ID+1 first and then ID, each carrying its own ID as a uint
                    // payload. For request 40 the stray reply holds 41 and the matching one holds
                    // 40. The ushort cast wraps 65535+1 to 0.
                    foreach (ushort id in new[] { (ushort)(request.ID + 1), request.ID })
                    {
                        byte[] reply = PacketBTests.Build(id, request.Destination, request.Source, replyOpCode, (uint)id).GetTransmition();
                        stream.Write(reply, 0, reply.Length);
                    }
                    // Keeps the connection open for a while after the writes instead of closing it
                    // at once.
                    Thread.Sleep(500);
                }
                listener.Stop();
            });
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void RequestOverTcpIsMatchedWithItsReply()
        {
            Thread responder;
            int port = StartResponder(0x90, out responder);
            CommManager comm = new CommManager(new ConnectionParams("TCP", false, typeof(TCPConnection), "127.0.0.1", (uint)port));
            Assert.True(comm.StartConnection());
            try
            {
                PacketB request = PacketBTests.Build(40, 0xFFFFFFFD, 0x7F101234, 0x12, (ushort)1);
                request.ExpectedOpCode = 0x90;

                PacketB reply = (PacketB)comm.SendReceive(request, 3000, false);

                Assert.NotNull(reply);
                Assert.Equal(40, reply.ID);
                Assert.Equal(0x7F101234u, reply.Source);
                // A payload of 40 rather than 41 shows that the second, matching reply was chosen.
                Assert.Equal(40u, reply.RetrieveUInt32());
            }
            finally
            {
                comm.CloseConnection();
            }
        }
    }
}
