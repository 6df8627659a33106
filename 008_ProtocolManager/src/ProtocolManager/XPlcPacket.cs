using System.IO;

namespace ProtocolManager
{
    /// <summary>
    /// PLC transparent packet class
    /// </summary>
    /// <remarks>
    /// This class is the building block of all protocol transparent packets.
    /// It contains the buffer and access to the buffer.
    /// It is a more specific version of the packet and should be changed to the correct buffer size
    /// AND preferably to any command buffer
    /// </remarks>
    public class XPlcPacket
    {
        public ushort m_PlcSize;        //!< inner size counter
        public uint m_PlcSrc;           //!< transparent source
        public uint m_PlcDst;           //!< transparent destination
        public const int PLC_HEADER_SIZE = 12;  //!< protocol packet header size inside transparent packet dummy code
        public byte[] m_PlcData = new byte[32];     //!< packet data 
        protected MemoryStream m_PlcMemStream;      //!< packet memory stream
        public BinaryWriter m_PlcWriter;        //!< frame writer
        public BinaryReader m_PlcReader;        //!< frame reader
        public XPlcPacket()
        {
            m_PlcMemStream = new MemoryStream(m_PlcData);
            m_PlcWriter = new System.IO.BinaryWriter(m_PlcMemStream);
            m_PlcReader = new System.IO.BinaryReader(m_PlcMemStream);
        }
        public void ResetCmd()
        {
            m_PlcMemStream.Position = 0;
            m_PlcSize = 0;
            Writer.Write((byte)(0));    // reserve for size
        }
        public void ResetResp()
        {
            m_PlcMemStream.Position = 0;
            m_PlcSize = 0;
        }
        public void Flush()
        {
            Writer.Write(Crc());
            m_PlcSize =(ushort)( m_PlcMemStream.Position);        //plc_size is saved at PLc[0]
            m_PlcData[0] =(byte)( m_PlcSize -1);
        }
        public BinaryWriter Writer
        {
            get
            {
                return (m_PlcWriter);
            }
        }
        public BinaryReader Reader
        {
            get
            {
                return (m_PlcReader);
            }
        }
        public ushort Crc()
        {
            ushort _crc16 = 0x5A5A;
            // Calc Crc
            for (int i = 1; i < m_PlcMemStream.Position; i++)
            {
                _crc16 = GalroMex.Utils.Crc16.CalcByte(_crc16, m_PlcData[i]);
            }
            return (_crc16);
        }

        public void CopyData(byte[] Data)               //!< copy data
        {
            for (int i = 0; i < Data.Length; i++)
            {
                m_PlcData[i] = Data[i];
            }

        }

        /// <summary>
        /// The PLC commands the protocol calls send, under their PlcCodes values.
        /// </summary>
        public enum PlcOpCodes : byte
        {
            RESET = (byte)PlcCodes.PLC_CMD_RESET,
            READ = (byte)PlcCodes.PLC_CMD_GET_PARAM,
            FORCE_TELEM = (byte)PlcCodes.PLC_CMD_FORCE_TELEM,
            START_IV_TRACE = (byte)PlcCodes.PLC_CMD_IVTRACE_START,
            PAIRING_START = (byte)PlcCodes.PLC_CMD_PAIRING_START,
            PAIRING_DATA = (byte)PlcCodes.PLC_CMD_PAIRING_DATA,
            STEREO_PARAM_NAME = (byte)PlcCodes.PLC_CMD_GET_PARAM_NAME,
            READ_VOLATILE = (byte)PlcCodes.PLC_CMD_GET_VOLATILE,
            BBB_MODE = (byte)PlcCodes.PLC_CMD_BBB_MODE,
        }
    }
}
