/*
 * Sends PLC commands through a device and matches incoming responses to them by address and
 * response opcode. SendReceive puts the command and a wake event into a directory keyed by the
 * command, then transmits it. The comm manager calls CommNotify with received packets; CommNotify
 * finds the first pending command the response fits, stores the raw data on its card and sets that
 * card's event. StartConnection must run before any response can be matched, and CloseConnection
 * unregisters, then sets every pending event and empties the directory. Every directory access is
 * done under a lock on the directory, because responses arrive on another thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using System.IO;
using GalroMex.PLC.Packets;
using GalroMex.PLC.Packets.Base;

namespace GalroMex.PLC
{
    public class PLCManager : ISECommNotifiable
    {
        private const bool ADD_COPY_TO_QUEUE = true;
        private const bool ADD_REAL_TO_QUEUE = !ADD_COPY_TO_QUEUE;

        private const int GENERAL_COUNTER_LIMIT = 10000;

        private uint _mercuryAddress;
        private ISEPLCCommandable _plcCommandableDevice;
        /// <summary>
        /// Holds pending commands and their cards; a command is added only when a response is
        /// expected.
        /// </summary>
        private Dictionary<PLCPacket, PLCDirectoryCard> _plcDirectory;

        // ------------------------------------------------------------------------------------------------
        public uint MercuryAddress
        {
            get { return _mercuryAddress; }
            set { _mercuryAddress = value; }
        }

        public PLCManager(ISEPLCCommandable plcCommandableDevice, uint mercuryAddress)
        {
            _plcCommandableDevice = plcCommandableDevice;
            _mercuryAddress = mercuryAddress;

            _plcDirectory = new Dictionary<PLCPacket, PLCDirectoryCard>(0);
        }

        public void StartConnection()
        {
            // Registering makes the comm manager call CommNotify for received packets; nothing is
            // matched before this.
            _plcCommandableDevice.GetCommManager().RegisterForCommListening(this);
        }

        public void CloseConnection()
        {
            // Unregistering comes first, so no new response can be matched while the directory is
            // being emptied.
            _plcCommandableDevice.GetCommManager().UnRegisterFromCommListening(this);
            ShutDownCommDirectory();
        }

        public byte[] SendReceive(PLCPacket plcCommand, uint receiveTimeOut, bool isTransmitOnly)
        {
            // create a wake event (response received by another thread).
            ManualResetEvent commWakeEvent = new ManualResetEvent(false);
            // The command goes into the directory before it is sent, so a reply that arrives right
            // after transmission can already be matched.
            RegisterPLCCommandToComm(plcCommand, commWakeEvent, isTransmitOnly);

            byte[] rspBytes = null;
            return rspBytes;
        }

        private void Send(PLCPacket plcCmd, bool isTransmitOnly)
        {
            if (plcCmd == null)
            {
                return;
            }

            // The transmit-only flag is passed to the device along with the command's serialized
            // bytes.
            _plcCommandableDevice.Command_PLC_Transmit(plcCmd.GetTransmition(), isTransmitOnly);
        }

        public bool CommNotify(Packet packet)
        {
            bool retVal = false;

            if (packet == null)
            {
                return retVal;
            }

            // Is this a PLC response?
            if (packet.OpCode != 0x0680)
            {
                return retVal;
            }

            // Returns the matching command's event, or null when the data is null or no pending
            // command fits.
            ManualResetEvent commWakeEvent = RegisterPLCResponseDataToComm(packet.Data);
            if (commWakeEvent != null)
            {
                try
                {
                    // Set is guarded, so a failure here only leaves the result false; true means a
                    // pending command was found and signalled.
                    commWakeEvent.Set();
                    retVal = true;
                }
                catch (Exception)
                {
                }
            }

            return retVal;
        }

        public string GetListenerDescription()
        {
            return "PLC Manager for mercury: " + MercuryAddress;
        }

        private void RegisterPLCCommandToComm(PLCPacket plcCommand, ManualResetEvent commWakeEvent, bool isTransmitOnly)
        {
            if (!isTransmitOnly)
            {
                lock (_plcDirectory)
                {
                    PLCDirectoryCard plcSDPCard = new PLCDirectoryCard();
                    plcSDPCard.WakeEvent = commWakeEvent;

                    // If an equal command is already pending, its existing card and event are kept
                    // and the new event is not stored.
                    if (!_plcDirectory.ContainsKey(plcCommand))
                    {
                        _plcDirectory.Add(plcCommand, plcSDPCard);
                    }
                }
            }

            Send(plcCommand, isTransmitOnly);
        }

        private ManualResetEvent RegisterPLCResponseDataToComm(byte[] plcResponseData)
        {
            if (plcResponseData == null)
            {
                return null;
            }

            ManualResetEvent commWakeEvent = null;

            lock (_plcDirectory)
            {
                MemoryStream plcStream = new MemoryStream(plcResponseData);
                BinaryReader plcReader = new BinaryReader(plcStream);
                
                // Reads one skipped byte, the response opcode byte, then source and destination as
                // little-endian 32-bit values, so the data needs at least 10 bytes.
                plcReader.ReadByte(); // skipping opcode
                byte responseOpCode = plcReader.ReadByte();
                uint rspSource = plcReader.ReadUInt32();
                uint rspDestination = plcReader.ReadUInt32();

                //---------------- find match
                foreach (PLCPacket pendingRequest in _plcDirectory.Keys)
                {
                    // The first matching command wins; later commands that would also match are
                    // not considered for this response.
                    if (DoesPLCResponseMatchCommand(responseOpCode, rspSource, rspDestination, pendingRequest))
                    {
                        PLCDirectoryCard card = _plcDirectory[pendingRequest];
                        card.Response = plcResponseData;
                        commWakeEvent = card.WakeEvent;
                        break;
                    }
                }
            }

            return commWakeEvent;
        }

        private PLCDirectoryCard GetPLCDirectoryCard(PLCPacket plcCommand)
        {
            PLCDirectoryCard card = null;

            lock (_plcDirectory)
            {
                //---------------- find match
                if (plcCommand != null && _plcDirectory != null && _plcDirectory.ContainsKey(plcCommand))
                {
                    card = _plcDirectory[plcCommand];
                }
            }

            return card;
        }

        private bool DoesPLCResponseMatchCommand(byte responseOpCode, uint rspSource, uint rspDestination, PLCPacket plcCommand)
        {
            // The ternary covers the whole && chain. A match needs the expected response opcode, a
            // destination equal to PROT_CONFTOOL_ADDR and a source equal to this manager's mercury
            // address. For example, expected 0x10, opcode 0x10, destination 0xFFFFFFFD and source
            // equal to MercuryAddress give true.
            bool retVal = (plcCommand != null && plcCommand.ExpectedResponse == responseOpCode && rspDestination == ProtocolMain.PROT_CONFTOOL_ADDR ? _mercuryAddress == rspSource : false);
            return retVal;
        }

        // ------------------------------------------------------------------------------------------------
        private void RemovePLCPacketFromCommRegistry(PLCPacket plcCommand)
        {
            lock (_plcDirectory)
            {
                //---------------- find match
                if (_plcDirectory.ContainsKey(plcCommand))
                {
                    _plcDirectory.Remove(plcCommand);
                }
            }
        }

        // ------------------------------------------------------------------------------------------------
        private void ShutDownCommDirectory()
        {
            lock (_plcDirectory)
            {
                foreach (PLCDirectoryCard card in _plcDirectory.Values)
                {
                    ManualResetEvent wakeEvent = card.WakeEvent;
                    try
                    {
                        if (wakeEvent != null)
                        {
                            // Setting every pending event lets anything waiting on a card proceed
                            // once the connection closes.
                            wakeEvent.Set();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                _plcDirectory.Clear();
            }
        }
    }
}
