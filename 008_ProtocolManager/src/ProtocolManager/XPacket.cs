/*
 * Holds one protocol packet: routing fields plus a fixed 600-byte payload that one MemoryStream
 * exposes to both a BinaryWriter and a BinaryReader. Callers write the payload through Writer and
 * then call Flush to record its length, and Reset rewinds the packet for reuse. Both checksums and
 * both copy methods look only at the first m_Len payload bytes.
 */
using System;
using System.IO;
using GenFuncs;
using GalroMex.Utils;

namespace ProtocolManager
{
    public class XPacket
    {
        public static readonly byte[] VER1BARKER = { 0x12, 0x34, 0x56, 0x78 };
        public static readonly byte[] VER2BARKER = { 0x12, 0x34, 0x56, 0x79 };
        public const int HEADER_SIZE = 22;
        public const int MAX_DATA_LEN = 600; 

        public UInt16 m_Len;
        public UInt16 m_Id;
        public UInt16 m_Code;
        public uint m_Src;
        public uint m_Dst;
        /// <summary>
        /// Fixed capacity: the stream over this array cannot grow, so writing past 600 bytes throws
        /// NotSupportedException.
        /// </summary>
        public Byte[] m_Data = new Byte[MAX_DATA_LEN];

        protected MemoryStream m_MemStream;
        public BinaryWriter m_Writer;
        public BinaryReader m_Reader;
       
        public XPacket()
        {
            // Writer and reader share this stream and its single position, so a read that follows
            // writes starts where writing stopped unless Reset runs first.
            m_MemStream = new MemoryStream(m_Data);
            m_Writer = new BinaryWriter(m_MemStream);
            m_Reader = new BinaryReader(m_MemStream);
        }

        public void Reset()
        {
            m_MemStream.Position = 0;
            m_Len = 0;
        }

        public void Flush()
        {
            // The length is the stream position, so writing a UInt16 and then a UInt32 after Reset
            // gives m_Len 6.
            m_Len = (UInt16)(m_MemStream.Position);
        }

        public BinaryWriter Writer
        {
            get
            {
                return m_Writer;
            }
        }

        public BinaryReader Reader
        {
            get
            {
                return m_Reader;
            }
        }

        /// <summary>
        /// Chains the Crc16 helper from seed 0x5A5A over Id, Src, Dst and Code in that order, then
        /// over the first m_Len payload bytes.
        /// </summary>
        public UInt16 Ver2CheckSum()
        {
            UInt16 CkSum = 0x5A5A;
            CkSum = Crc16.CalcUint16MsbFirst(CkSum, this.m_Id);
            CkSum = Crc16.CalcUint32MsbFirst(CkSum, this.m_Src);
            CkSum = Crc16.CalcUint32MsbFirst(CkSum, this.m_Dst);
            CkSum = Crc16.CalcUint16MsbFirst(CkSum, this.m_Code);
            CkSum = Crc16.Calc(CkSum, this.m_Data, this.m_Len);
            return CkSum;
        }

        /// <summary>
        /// A plain 16-bit sum that wraps on overflow and leaves m_Src out; for example, Id 1, Code
        /// 2, Dst 0x00030004 and no data sum to 10.
        /// </summary>
        public UInt16 Ver1CheckSum()
        {
            UInt16 CkSum = 0; 
            CkSum += this.m_Id;
            CkSum += this.m_Code;
            CkSum += (UInt16)(this.m_Dst >> 16);
            CkSum += (UInt16)(this.m_Dst);
            for (int i = 0; i < this.m_Len; i++)
            {
                CkSum += (UInt16) this.m_Data[i];
            }
            return CkSum;
        }

        public XPacket GetCopy()
        {
            XPacket clone = new XPacket();
            clone.m_Id = this.m_Id;
            clone.m_Code = this.m_Code;
            clone.m_Len = this.m_Len;
            clone.m_Src = this.m_Src;
            clone.m_Dst = this.m_Dst;
            for (int i = 0; i < this.m_Len; i++)
            {
                clone.m_Data[i] = this.m_Data[i];
            }

            return clone;
        }

        public void Copy(XPacket Packet)
        {
            this.m_Id = Packet.m_Id;
            this.m_Code = Packet.m_Code;
            this.m_Len = Packet.m_Len;
            this.m_Src = Packet.m_Src;
            this.m_Dst = Packet.m_Dst;
            // m_Len has just been taken from Packet, so this copies exactly the source's used
            // bytes, and the stream position is not changed.
            for (int i = 0; i < this.m_Len; i++)
            {
                this.m_Data[i] = Packet.m_Data[i];
            }
        }
    }

}
