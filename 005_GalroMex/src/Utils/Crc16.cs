/*
 * CRC-16/CCITT (polynomial 0x1021, most significant bit first, no final XOR) over the fields of a
 * packet, a PLC frame or a script record. The caller passes the running value as the seed, so one
 * checksum can be built up field by field; every caller starts from 0x5A5A.
 */
using System;

namespace GalroMex.Utils
{
    public static class Crc16
    {
        private const ushort POLYNOMIAL = 0x1021;

        /// <summary>
        /// Adds one byte to the running checksum.
        /// </summary>
        public static ushort CalcByte(ushort crc, byte data)
        {
            crc ^= (ushort)(data << 8);
            for (int bit = 0; bit < 8; bit++)
            {
                if ((crc & 0x8000) != 0)
                    crc = (ushort)((crc << 1) ^ POLYNOMIAL);
                else
                    crc = (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// Adds the first len bytes of data.
        /// </summary>
        public static ushort Calc(ushort crc, byte[] data, int len)
        {
            return Calc(crc, data, 0, len);
        }

        /// <summary>
        /// Adds len bytes of data, starting at offset.
        /// </summary>
        public static ushort Calc(ushort crc, byte[] data, int offset, int len)
        {
            for (int i = offset; i < offset + len; i++)
                crc = CalcByte(crc, data[i]);
            return crc;
        }

        /// <summary>
        /// Adds a 16-bit value, high byte first.
        /// </summary>
        public static ushort CalcUint16MsbFirst(ushort crc, ushort value)
        {
            crc = CalcByte(crc, (byte)(value >> 8));
            return CalcByte(crc, (byte)value);
        }

        /// <summary>
        /// Adds a 16-bit value, low byte first, as it lies in a little-endian buffer.
        /// </summary>
        public static ushort CalcUint16(ushort crc, ushort value)
        {
            crc = CalcByte(crc, (byte)value);
            return CalcByte(crc, (byte)(value >> 8));
        }

        /// <summary>
        /// Adds a 32-bit value, high byte first.
        /// </summary>
        public static ushort CalcUint32MsbFirst(ushort crc, uint value)
        {
            crc = CalcUint16MsbFirst(crc, (ushort)(value >> 16));
            return CalcUint16MsbFirst(crc, (ushort)value);
        }
    }
}
