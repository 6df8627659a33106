/*
 * Holds one framed packet for both building and parsing. Senders set the header properties and
 * call Append for each payload value, which writes into a fixed data buffer and grows Length;
 * subclasses supply GetTransmition and GetCheckSum. Receivers feed bytes one at a time to Parse, a
 * state machine that walks barker, length, inverted length, ID, source, destination, op code, data
 * and CRC and returns true once a frame checks out. Every StateReset, whether it comes from Reset,
 * a bad byte or a failed check, swaps in a fresh zeroed data buffer.
 */
using System;
using System.Linq;
using System.IO;

namespace GalroMex.SDP.Packets.Base
{
    public class Packet
    {
        /// <summary>
        /// The states are listed in wire order, because StateNext and StateSkip move by adding to
        /// the numeric value; reaching COUNT resets the parser.
        /// </summary>
        protected enum ReceivePacketState
        {
            PACKET_READ_BARKER = 0,
            PACKET_READ_LEN1,
            PACKET_READ_LEN2,
            PACKET_READ_NLEN1,
            PACKET_READ_NLEN2,
            PACKET_READ_ID1,
            PACKET_READ_ID2,
            PACKET_READ_SRC1,
            PACKET_READ_SRC2,
            PACKET_READ_SRC3,
            PACKET_READ_SRC4,
            PACKET_READ_DST1,
            PACKET_READ_DST2,
            PACKET_READ_DST3,
            PACKET_READ_DST4,
            PACKET_READ_CODE1,
            PACKET_READ_CODE2,
            PACKET_READ_DATA,
            PACKET_READ_CRC1,
            PACKET_READ_CRC2,

            COUNT,
        };
        public const int BARKER_LENGTH_UNDEFINED = -1; // if barker length is -1 this means that the protocol doesn't contain barker.
        public const uint LENGTH_DATA_BUFFER_DEFAULT = 512;
        public const uint LENGTH_DATA_STRING_VALUE_MAX = 40;

        private byte[] _barker;
        private PacketVersion _packetVersion;
        private uint _maxDataBufferLength;
        private UInt16 _id;
        private UInt16 _opCode;
        private UInt32 _src;
        private UInt32 _dst;
        /// <summary>
        /// When building, this counts the data bytes written so far; during parsing it first holds
        /// the header length and then the count of received data bytes.
        /// </summary>
        private int _length = 0;
        private byte[] _data;
        private MemoryStream _memStream;
        private BinaryWriter _writer;
        private BinaryReader _reader;
        /// <summary>
        /// The inverted length bytes received so far, checked against Length at PACKET_READ_NLEN2.
        /// </summary>
        protected UInt16 _notLength;
        /// <summary>
        /// The data length taken from the header, kept apart from Length because Length is zeroed
        /// and counted again as data bytes arrive.
        /// </summary>
        protected int _expectedLength = 0;
        /// <summary>
        /// The CRC bytes taken from the wire, compared with GetCheckSum once both have arrived.
        /// </summary>
        protected UInt16 _tempCRC;
        private UInt16 _expectedResponseOpCode = 0;
        private bool _shouldWaitForReceive = false;
        private ReceivePacketState _packetReceiveState = ReceivePacketState.PACKET_READ_BARKER;
        /// <summary>
        /// Index of the next barker byte to match.
        /// </summary>
        private int _internalBarkerState = 0;
        private bool _isParsingDone = false;
        public static int generalInt;

        /// <summary>
        /// Returns null for any version other than A and B.
        /// </summary>
        public static Packet GetNewPacket(PacketVersion version, uint maxDataBufferLength)
        {
            switch (version)
            {
                case PacketVersion.A:
                    return new PacketA(maxDataBufferLength);
                case PacketVersion.B:
                    return new PacketB(maxDataBufferLength);
            }
            return null;
        }

        /// <summary>
        /// Copies through the copy constructor of the matching subclass, keeping the source
        /// packet's version.
        /// </summary>
        public static Packet GetNewPacket(Packet packet)
        {
            switch (packet.PacketVersion)
            {
                case PacketVersion.A:
                    return new PacketA(packet);
                case PacketVersion.B:
                    return new PacketB(packet);
            }
            return null;
        }
        // barker
        public byte[] Barker
        {
            get { return _barker; }
            set { _barker = value; }
        }
        /// <summary>
        /// A null Barker reports BARKER_LENGTH_UNDEFINED, which Parse treats as a frame with no
        /// barker phase.
        /// </summary>
        public int BarkerLength
        {
            get
            {
                int length = BARKER_LENGTH_UNDEFINED;
                if (_barker != null)
                {
                    length = _barker.Length;
                }
                return length;
            }
        }
        public PacketVersion PacketVersion
        {
            get { return _packetVersion; }
        }
        public UInt16 ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public UInt16 OpCode
        {
            get { return _opCode; }
            set { _opCode = value; }
        }
        public UInt32 Source
        {
            get { return _src; }
            set { _src = value; }
        }
        public UInt32 Destination
        {
            get {return _dst;}
            set {_dst = value;}
        }
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }
        public byte[] Data
        {
            get { return _data; }
        }
        public UInt16 ExpectedOpCode
        {
            get { return _expectedResponseOpCode; }
            set { _expectedResponseOpCode = value; }
        }
        public bool WaitForReceive
        {
            get { return _shouldWaitForReceive; }
            set { _shouldWaitForReceive = value; }
        }
        protected ReceivePacketState ReceiveState
        {
            get { return _packetReceiveState; }
        }
        protected int InternalBarkerState
        {
            get { return _internalBarkerState; }
        }
        public bool ParsingDone
        {
            get { return _isParsingDone; }
            set { _isParsingDone = value; }
        }

        /// <summary>
        /// The data buffer is a fixed array of maxDataBufferLength bytes; a MemoryStream over an
        /// array cannot grow, so writing past its end throws NotSupportedException.
        /// </summary>
        public Packet(PacketVersion version, byte[] barker, uint maxDataBufferLength)
        {
            this._barker = barker;
            this._packetVersion = version;
            this._maxDataBufferLength = maxDataBufferLength;
            SetupDataStream();
        }
        
        /// <summary>
        /// Clears the header fields and replaces the data buffer, but leaves Length and
        /// ExpectedOpCode as they were.
        /// </summary>
        public virtual void Reset()
        {
            _id = 0;
            _opCode = 0;
            _src = 0;
            _dst = 0;
            _shouldWaitForReceive = true;
            StateReset();
        }

        /// <summary>
        /// The writer and the reader share one MemoryStream and therefore one position, so each
        /// retrieve reads on from wherever the last write or read stopped.
        /// </summary>
        private void SetupDataStream()
        {
            _data = new byte[this._maxDataBufferLength];
            _memStream = new MemoryStream(_data);
            _writer = new BinaryWriter(_memStream);
            _reader = new BinaryReader(_memStream);
        }
        /// <summary>
        /// Closes the stream and drops every reference so SetupDataStream can allocate fresh ones.
        /// </summary>
        private void ReleaseDataStream()
        {
            if (_writer != null)
            {
                _writer = null;
            }
            if (_reader != null)
            {
                _reader = null;
            }
            if (_memStream != null)
            {
                _memStream.Close();
                _memStream.Dispose();
                _memStream = null;
            }
            _data = null;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public Packet(Packet packet) : this(packet.PacketVersion, packet.Barker, (uint)packet.Data.Length)
        {
            // The chained constructor sized a buffer from the source's data length; the clone
            // below replaces it so the copy owns its bytes, while the Barker array is the same one
            // the source uses.
            _packetVersion = packet.PacketVersion;
            _id = packet.ID;
            _length = packet.Length;
            _opCode = packet.OpCode;
            _src = packet.Source;
            _dst = packet.Destination;
            _data = (byte[])packet.Data.Clone();
            if (_data != null)
            {
                _memStream = new MemoryStream(_data);
                _writer = new BinaryWriter(_memStream);
                _reader = new BinaryReader(_memStream);
            }
            // The receive state is copied, but _expectedLength, _notLength, _tempCRC and the
            // barker index are not.
            _packetReceiveState = packet._packetReceiveState;
            _expectedResponseOpCode = packet.ExpectedOpCode;
            _shouldWaitForReceive = packet.WaitForReceive;
            _isParsingDone = packet.ParsingDone;
        }
        /// <summary>
        /// Writes one value into the data buffer and adds its size to Length. A string goes out as
        /// one byte per character, keeping only the low eight bits, followed by a zero byte, so
        /// "AB" writes 41 42 00 and adds 3. Types not listed are ignored without error, and a null
        /// argument throws on GetType.
        /// </summary>
        public void Append(object data)
        {
            Type dataType = data.GetType();

            if (dataType == typeof(String))
            {
                for (int i = 0, n = ((String)data).Length; i < n; i++)
                {
                    byte dataChar = (byte)((String)data)[i];
                    _writer.Write((byte)dataChar);
                    Length++;
                }
                _writer.Write((byte)'\0');
                Length++;
            }
            else if (dataType == typeof(Char))
            {
                _writer.Write((Char)data);
                Length += 2;
            }
            else if (dataType == typeof(byte))
            {
                _writer.Write((byte)data);
                Length++;
            }
            else if (dataType == typeof(byte[]))
            {
                // The whole array is written and its full length is added.
                _writer.Write((byte[])data);
                Length += ((byte[])data).Length;
            }
            else if (dataType == typeof(Int16))
            {
                _writer.Write((Int16)data);
                Length += 2;
            }
            else if (dataType == typeof(Int32))
            {
                _writer.Write((Int32)data);
                Length += 4;
            }
            else if (dataType == typeof(Int64))
            {
                _writer.Write((Int64)data);
                Length += 8;
            }
            else if (dataType == typeof(UInt16))
            {
                _writer.Write((UInt16)data);
                Length += 2;
            }
            else if (dataType == typeof(UInt32))
            {
                _writer.Write((UInt32)data);
                Length += 4;
            }
            else if (dataType == typeof(UInt64))
            {
                _writer.Write((UInt64)data);
                Length += 8;
            }
            else if (dataType == typeof(float))
            {
                _writer.Write((float)data);
                Length += 4;
            }
            else if (dataType == typeof(double))
            {
                _writer.Write((double)data);
                Length += 8;
            }
            else if (dataType == typeof(bool))
            {
                // BinaryWriter writes a bool as a single byte.
                _writer.Write((bool)data);
                Length += 1;
            }
        }
        public void FlushData()
        {
            _writer.Flush();
        }
        /// <summary>
        /// Reads bytes up to a zero byte, which is consumed but not returned, and turns each byte
        /// into one char, which undoes Append's string format; if no zero byte comes before the
        /// end, EndOfStreamException is thrown.
        /// </summary>
        public String RetrieveString()
        {
            char c;
            byte b;
            String returnString = "";
            while ((b=_reader.ReadByte()) !=0)
            {
                c = (char)b;
                returnString += c;
            }
            return returnString;
        }
        /// <summary>
        /// These read little-endian values from the shared stream position.
        /// </summary>
        public UInt16 RetrieveUInt16()
        {
            return _reader.ReadUInt16();
        }
        public Int16 RetrieveInt16()
        {
            return _reader.ReadInt16();
        }
        public UInt32 RetrieveUInt32()
        {
            return _reader.ReadUInt32();
        }
        public Int32 RetrieveInt32()
        {
            return _reader.ReadInt32();
        }
        public UInt64 RetrieveUInt64()
        {
            return _reader.ReadUInt64();
        }
        public Int64 RetrieveInt64()
        {
            return _reader.ReadInt64();
        }
        public Single RetrieveSingle()
        {
            return _reader.ReadSingle();
        }
        public byte[] RetrieveBytes(int count)
        {
            return _reader.ReadBytes(count);
        }

        protected void StateBarkerNext()
        {
            int nextState = ++_internalBarkerState;
            StateBarkerMoveTo(nextState);
        }
        /// <summary>
        /// Any index outside the barker, including the one just past its end, goes back to matching
        /// the first byte.
        /// </summary>
        protected void StateBarkerMoveTo(int newState)
        {
            if (newState >= 0 && newState < BarkerLength)
            {
                _internalBarkerState = newState;
            }
            else // on default, we got to reset state
            {
                StateBarkerReset();
            }
        }
        protected void StateBarkerReset()
        {
            _internalBarkerState = 0;
        }
        protected void StateNext()
        {
            // Moving past PACKET_READ_CRC2 lands on COUNT, which StateMoveTo turns into a full
            // reset.
            int nextState = (int)_packetReceiveState + 1;
            StateMoveTo(nextState);
        }
        /// <summary>
        /// Forgets the whole partial frame, meaning the state, expected length, CRC and barker
        /// index, and swaps the data buffer for a new zeroed one, so any appended or received data
        /// is lost; ID, Source and Destination are left as they are.
        /// </summary>
        protected void StateReset()
        {
            _isParsingDone = false;
            _packetReceiveState = ReceivePacketState.PACKET_READ_BARKER;
            _expectedLength = 0;
            _tempCRC = 0;
            StateBarkerReset();
            ReleaseDataStream();
            SetupDataStream();
        }
        protected void StateMoveTo(int newState)
        {
            // Negative states are ignored and the state stays where it is.
            if (newState >= 0 && newState < (int)ReceivePacketState.COUNT)
            {
                _packetReceiveState = (ReceivePacketState)newState;
            }
            else if (newState >= (int)ReceivePacketState.COUNT)
            {
                StateReset();
            }
        }
        protected void StateMoveTo(ReceivePacketState newState)
        {
            int stateInt = (int)newState;
            StateMoveTo(stateInt);
        }
        protected void StateSkip(int numOfStateToSkip)
        {
            // Skips numOfStateToSkip states beyond the next one: from PACKET_READ_CODE2,
            // StateSkip(1) lands on PACKET_READ_CRC1.
            int newState = (int)_packetReceiveState + numOfStateToSkip + 1;
            StateMoveTo(newState);
        }

        /// virtual functions
        // the protocol may be different in each packet, so leave it up to the each packet to decide
        public virtual byte[] GetTransmition()
        {
            return null;
        }

        /// <summary>
        /// Takes one received byte and returns true once a whole frame has passed its CRC check;
        /// multi-byte fields arrive low byte first.
        /// </summary>
        public virtual bool Parse(byte b)
        {
            switch (ReceiveState)
            {
                case ReceivePacketState.PACKET_READ_BARKER:
                    // With no barker, this byte is dropped, the state is reset and parsing reports
                    // done at once.
                    if (this.BarkerLength == BARKER_LENGTH_UNDEFINED)
                    {
                        StateReset();
                        _isParsingDone = true;
                    }
                    else
                    {
                        int localState = InternalBarkerState;
                        byte barkerItem = Barker[localState];
                        // if the read byte is as expected
                        if (b == barkerItem)
                        {
                            // if all the chars are right
                            if (InternalBarkerState == (BarkerLength - 1))
                            {
                                StateNext();
                            }
                            else // we need to continue reading Barker, but for consecutive character
                            {
                                StateBarkerNext();
                            }
                        }
                        else // unreadable byte, back to start reading Barker
                        {
                            // A mismatching byte is dropped rather than tried as the first barker
                            // byte, and matching starts over.
                            StateReset();
                        }
                    }
                    break;
                case ReceivePacketState.PACKET_READ_LEN1:
                    Length = b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_LEN2:
                    // The length arrives low byte first, so the bytes 05 00 give 5.
                    Length |= (UInt16)(b << 8);
                    _expectedLength = Length;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_NLEN1:
                    _notLength = (UInt16)b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_NLEN2:
                    _notLength |= (UInt16)(b << 8);
                    // The frame is kept only if the second field is the ones' complement of the
                    // length and the length fits the data buffer: a length of 5 needs the bytes FA
                    // FF.
                    if (Length != (UInt16)~_notLength || Length > Data.Length)
                    {
                        StateReset();
                    }
                    else
                    {
                        StateNext();
                    }
                    break;
                case ReceivePacketState.PACKET_READ_ID1:
                    this.ID = (UInt16)b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_ID2:
                    ID |= (UInt16)(b << 8);
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_SRC1:
                    this.Source = (UInt32)b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_SRC2:
                    Source |= (UInt32)(b << 8);
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_SRC3:
                    // The base switch has no case for PACKET_READ_SRC4; PacketB's Parse override
                    // reads that byte.
                    Source |= (UInt32)(b << 16);
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_DST1:
                    this.Destination = (UInt32)b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_DST2:
                    Destination |= (UInt32)(b << 8);
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_DST3:
                    Destination |= (UInt32)(b << 16);
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_DST4:
                    Destination |= (UInt32)(b << 24);
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_CODE1:
                    this.OpCode = (UInt16)b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_CODE2:
                    OpCode |= (ushort)(b << 8);
                    // When there is data, Length is zeroed so it counts received data bytes up to
                    // _expectedLength; when there is none, the data state is skipped.
                    if (this.Length > 0)
                    {

                        StateNext();
                        // state reset the packet length read from the packet
                        this.Length = 0;
                    }
                    else // we must skip 1 state (data) because there is no data at all
                    {
                        StateSkip(1);
                    }
                    break;
                case ReceivePacketState.PACKET_READ_DATA:
                    // Append writes the byte and increments Length; with a header length of 3, the
                    // third data byte moves parsing on to the CRC.
                    Append(b);
                    if (Length == _expectedLength)
                    {
                        StateNext();
                    }
                    break;
                case ReceivePacketState.PACKET_READ_CRC1:
                    _tempCRC = (UInt16)b;
                    StateNext();
                    break;
                case ReceivePacketState.PACKET_READ_CRC2:
                    _tempCRC |= (UInt16)(b << 8);
                    // Compared with the subclass checksum over the parsed fields and data. The
                    // base GetCheckSum returns 0, so in the base class only a CRC of 00 00 passes.
                    // A mismatch discards the frame.
                    if (_tempCRC == GetCheckSum())
                    {
                        ParsingDone = true;
                    }
                    else
                    {
                        StateReset();
                    }
                    break;
            }
            return _isParsingDone;
        }
        
        /// <summary>
        /// The base checksum is zero; subclasses compute the real one.
        /// </summary>
        public virtual UInt16 GetCheckSum()
        {
            return 0;                
        }

    }
}
