/*
 * Test helper: a loopback socket that the program's own TCP connection and CommManager talk to.
 * Each request frame it parses is kept, and answered with the reply the test builds from it (none
 * when the test returns null). Every byte received is kept too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using ObneVia.Connections;
using ObneVia.Connections.Types;

namespace ConfigurationTool.Tests.SelvaVioTests
{
    internal sealed class ScriptedWire : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<Packet, Packet> _reply;

        public readonly List<Packet> Requests = new List<Packet>();
        public readonly List<byte> Received = new List<byte>();
        public readonly CommManager CommManager;

        public ScriptedWire(Func<Packet, Packet> reply)
        {
            _reply = reply;
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            uint port = (uint)((IPEndPoint)_listener.LocalEndpoint).Port;
            CommManager = new CommManager(new ConnectionParams("wire", false, typeof(TCPConnection), "127.0.0.1", port));
            CommManager.StartConnection();
        }

        /// <summary>
        /// A reply to request with the given opcode and payload values.
        /// </summary>
        public static Packet Reply(Packet request, ushort opCode, params object[] values)
        {
            Packet reply = Packet.GetNewPacket(PacketVersion.B, 512);
            reply.ID = request.ID;
            reply.Source = request.Destination;
            reply.Destination = request.Source;
            reply.OpCode = opCode;
            foreach (object value in values)
            {
                reply.Append(value);
            }
            reply.FlushData();
            return reply;
        }

        private void Serve()
        {
            try
            {
                using (Socket socket = _listener.AcceptSocket())
                {
                    Packet parser = Packet.GetNewPacket(PacketVersion.B, 512);
                    byte[] buffer = new byte[1];
                    while (socket.Receive(buffer) == 1)
                    {
                        lock (Received) { Received.Add(buffer[0]); }
                        if (!parser.Parse(buffer[0]))
                        {
                            continue;
                        }
                        Packet request = Packet.GetNewPacket(parser);
                        parser = Packet.GetNewPacket(PacketVersion.B, 512);
                        lock (Requests) { Requests.Add(request); }
                        Packet reply = _reply(request);
                        if (reply != null)
                        {
                            socket.Send(reply.GetTransmition());
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The requests received, once one with the given opcode is among them (or after 5 s).
        /// </summary>
        public Packet[] RequestsUntil(ushort opCode)
        {
            for (int i = 0; i < 100 && !Snapshot().Any(r => r.OpCode == opCode); i++)
            {
                Thread.Sleep(50);
            }
            return Snapshot();
        }

        private Packet[] Snapshot()
        {
            lock (Requests) { return Requests.ToArray(); }
        }

        public void Dispose()
        {
            // The CommManager is not closed: CloseConnection aborts its receive thread, which now and
            // then crashes Mono's test host. Its threads are background threads.
            _listener.Stop();
        }
    }
}
