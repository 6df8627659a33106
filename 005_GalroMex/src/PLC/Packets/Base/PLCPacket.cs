/*
 * Builds a PLC frame: a length byte, the low byte of the op code, the payload that a subclass
 * returns from GetDataTransmition, and then a two-byte CRC seeded with 0x5A5A. GetTransmition
 * builds a fresh stream on each call. The length byte is patched in last, so the CRC does not
 * cover it.
 */
using System;
using System.Linq;
using System.IO;

namespace GalroMex.PLC.Packets.Base
{
    public abstract class PLCPacket
    {
        ushort _opCode;
        protected uint _maxDataBufferLength;
        
        System.Nullable<byte> _expectedResponse = null;

        MemoryStream _buffer;
        BinaryWriter _writer;

        protected ushort OpCode
        {
            get { return _opCode; }
            set { _opCode = value; }
        }
        protected MemoryStream Buffer
        {
            get { return _buffer; }
        }
        protected BinaryWriter Writer
        {
            get { return _writer; }
        }

        public virtual System.Nullable<byte> ExpectedResponse
        {
            get { return _expectedResponse; }
        }

        public PLCPacket(ushort opCode, uint maxDataBufferLength, System.Nullable<byte> expectedResponse)
        {
            this._maxDataBufferLength = maxDataBufferLength;
            this._opCode = opCode;
            this._expectedResponse = expectedResponse;
        }

        public byte[] GetTransmition()
        {
            _buffer = new MemoryStream(0);
            _writer = new BinaryWriter(_buffer);
            _writer.Write((byte)0);
            _writer.Write(((byte)OpCode));
            byte[] dataTrans = GetDataTransmition();
            _writer.Write(dataTrans, 0, dataTrans.Length);
            // The CRC starts at index 1, which skips the length placeholder, and runs to the
            // current position, so it covers only the op code and the payload; BinaryWriter then
            // writes it low byte first.
            ushort checksum = GetCheckSum(Buffer.ToArray(), 1, _buffer.Position);
            _writer.Write(checksum);
            _writer.Flush();
            byte[] transition = _buffer.ToArray();
            // The length counts the op code, the payload and the CRC but not itself: 4 payload
            // bytes give 1 + 4 + 2 = 7 in an 8-byte frame. The byte cast wraps values above 255.
            transition[0] = GetLength(dataTrans.Length);
            return transition;
        }

        protected abstract byte[] GetDataTransmition();

        protected byte GetHeaderLength()
        {
            return 1;
        }

        protected virtual byte GetAvailableDataLength()
        {
            // Payload room left after the op code byte and the CRC: a buffer length of 64 leaves
            // 61. Convert.ToByte throws OverflowException when the buffer length exceeds 255.
            return (byte)(Convert.ToByte(_maxDataBufferLength) - GetHeaderLength() - GetFooterLength());
        }

        byte GetFooterLength()
        {
            return 2;
        }

        byte GetLength(int dataLength)
        {
            return (byte)(GetHeaderLength() + dataLength + GetFooterLength());
        }

        ushort GetCheckSum(byte[] dataToCheck, int from, long to)
        {
            ushort chksum = 0x5A5A;
            for (int i = from; i < to; i++)
            {
                chksum = GalroMex.Utils.Crc16.CalcByte(chksum, dataToCheck[i]);
            }
            return chksum;
        }
    }
}
