/*
 * Stand-in for the device: the link. It listens on 127.0.0.1, serves one client at a time and
 * takes the next one after a disconnect. Frames are parsed and built with the project's own
 * packet classes. A request goes to the board at its destination address: a broadcast gets no
 * reply, the singlecast address reaches the master comm board, and an address no board has stays
 * silent. Every few seconds the comm boards push their optimizers' telemetry to the client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;

namespace DeviceStandIn
{
    public class StandInServer : IDisposable
    {
        /// <summary>
        /// Time between two telemetry pushes.
        /// </summary>
        private const int TELEMETRY_INTERVAL_IN_MS = 5000;

        private readonly StandInCommBoard _master;
        private readonly List<StandInBoard> _boards = new List<StandInBoard>();
        private readonly List<StandInCommBoard> _commBoards = new List<StandInCommBoard>();
        private readonly object _sendLock = new object();
        private TcpListener _listener;
        private TcpClient _client;
        private Thread _thServe;
        private bool _isRunning;

        /// <summary>
        /// The master comm board, reached at its ID or at the singlecast address.
        /// </summary>
        public StandInCommBoard Master
        {
            get { return _master; }
        }

        /// <summary>
        /// The TCP port the stand-in listens on.
        /// </summary>
        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Builds the master comm board with its DSP and the comm boards behind it.
        /// </summary>
        public StandInServer(StandInCommBoard master, params StandInCommBoard[] slaves)
        {
            _master = master;
            _commBoards.Add(master);
            _commBoards.AddRange(slaves);
            foreach (StandInCommBoard commBoard in _commBoards)
            {
                _boards.Add(commBoard);
                _boards.Add(commBoard.Dsp);
            }
        }

        /// <summary>
        /// Starts listening on 127.0.0.1 at the port (0 takes a free one) and serving clients.
        /// </summary>
        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _isRunning = true;
            _thServe = new Thread(ServeClients);
            _thServe.IsBackground = true;
            _thServe.Start();
        }

        /// <summary>
        /// Stops listening and drops the client.
        /// </summary>
        public void Dispose()
        {
            _isRunning = false;
            _listener.Stop();
            TcpClient client = _client;
            if (client != null)
            {
                client.Close();
            }
        }

        private void ServeClients()
        {
            while (_isRunning)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                _client = client;
                Thread thTelemetry = new Thread(() => PushTelemetry(client));
                thTelemetry.IsBackground = true;
                thTelemetry.Start();
                try
                {
                    Serve(client.GetStream());
                }
                catch (Exception)
                {
                    // The client went away; wait for the next one.
                }
                client.Close();
            }
        }

        private void Serve(NetworkStream stream)
        {
            Packet template = Packet.GetNewPacket(PacketVersion.B, Packet.LENGTH_DATA_BUFFER_DEFAULT);
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (!template.Parse((byte)b))
                {
                    continue;
                }
                Packet request = Packet.GetNewPacket(template);
                template.Reset();

                StandInBoard board = FindBoard(request.Destination);
                if (board == null)
                {
                    continue;
                }
                Packet reply = board.Answer(request);
                if (reply != null)
                {
                    reply.ID = request.ID;
                    reply.Source = board.Address;
                    reply.Destination = request.Source;
                    Send(stream, reply);
                }
            }
        }

        /// <summary>
        /// The board at a destination address; null for a broadcast or an address no board has.
        /// </summary>
        private StandInBoard FindBoard(uint destination)
        {
            if (destination == ProtocolMain.PROT_SINGLECAST_ADDR)
            {
                return _master;
            }
            foreach (StandInBoard board in _boards)
            {
                if (board.Address == destination)
                {
                    return board;
                }
            }
            return null;
        }

        private void PushTelemetry(TcpClient client)
        {
            ushort id = 0;
            while (_isRunning && client.Connected)
            {
                Thread.Sleep(TELEMETRY_INTERVAL_IN_MS);
                try
                {
                    foreach (StandInCommBoard commBoard in _commBoards)
                    {
                        Packet telemetry = commBoard.Telemetry();
                        if (telemetry != null)
                        {
                            telemetry.ID = id++;
                            Send(client.GetStream(), telemetry);
                        }
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private void Send(NetworkStream stream, Packet packet)
        {
            byte[] frame = packet.GetTransmition();
            lock (_sendLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }
    }
}
