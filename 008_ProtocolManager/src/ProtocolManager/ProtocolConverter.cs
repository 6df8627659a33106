/*
 * Translates message codes between two protocol versions using two fixed tables, where a version 1
 * code is a position in a table and the version 2 code is the value stored there.
 */
using GenFuncs;

namespace ProtocolManager
{
    class ProtocolConverter
    {
        const ushort PROT_CMD_VER1_OFFSET = 1;
        const ushort PROT_RESP_VER1_OFFSET = 0x81;
        /// <summary>
        /// Each size equals the length of its table, 34 and 15 entries.
        /// </summary>
        const ushort PROT_CMD_SIZE = 34; 
        const ushort PROT_RESP_SIZE = 15;     

        static ushort[] CmdVer1ToVer2 = {0x114,0x101,0x102,0x11,0x17,0x10,0x16,0x400,0x401,0x402,
                                        0x403,0x404,0x20,0x21,0x22,0x30,0x31,0x103,0x104,0x105,
                                        0x107,0x108,0x109,0x10A,0x23,0x24,0x12,0x13,0x14,0x15,
                                        0x10B,0x10C,0x10D,0x32};
        
        static ushort[] RespVer1ToVer2 = { 0x80,0x180,0x94,0x480,0x81,0x481,0x181,0x182,0x183,
                                            0xA1,0x90,0x91,0x92,0x93,0xA0};

        /// <summary>
        /// Searches commands first, then responses; e.g. 0x94 is at response index 2, giving 0x83.
        /// An unknown code returns 0.
        /// </summary>
        public static ushort Ver2ToVer1Conv(ushort ProtocolCode)
        {
            for(int i=0;i<PROT_CMD_SIZE;i++)
            {
                if(CmdVer1ToVer2[i] == ProtocolCode)
                    return (ushort)(i + PROT_CMD_VER1_OFFSET);
            }

            for(int i=0;i<PROT_RESP_SIZE;i++)
            {
                if(RespVer1ToVer2[i] == ProtocolCode)
                    return (ushort)(i + PROT_RESP_VER1_OFFSET);
            }
            return 0;
        }

        public static ushort Ver1ToVer2Conv(ushort ProtocolCode)
        {
            // Codes below 0x81 index the command table and the rest the response table; only 1 to
            // 34 and 0x81 to 0x8F are in range, and any other value throws
            // IndexOutOfRangeException.
            if (ProtocolCode < (0x80 + PROT_CMD_VER1_OFFSET))
                return CmdVer1ToVer2[ProtocolCode - PROT_CMD_VER1_OFFSET];
            else
                return RespVer1ToVer2[ProtocolCode - PROT_RESP_VER1_OFFSET];
        }
    }
}
