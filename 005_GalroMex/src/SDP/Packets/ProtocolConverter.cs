/*
 * Translates op codes between two numbering schemes through two fixed tables. Version 1 commands 1
 * to 34 sit at index code - 1 of the command table, and version 1 responses 129 to 143 sit at
 * index code - 129 of the response table; each entry is the version 2 code. Ver1ToVer2Conv indexes
 * straight into a table, and Ver2ToVer1Conv searches the tables and turns the found index back
 * into a version 1 code.
 */
using System;

namespace GalroMex.SDP.Packets
{
    public class ProtocolConverter
    {
        private static UInt16[] CmdVer1ToVer2 = new UInt16[] { 
        0x0114,     /*   1   */
        0x0101,     /*   2   */
        0x0102,     /*   3   */
        0x0011,     /*   4   */
        0x0017,     /*   5   */
        0x0010,     /*   6   */
        0x0016,     /*   7   */
        0x0400,     /*   8   */
        0x0401,     /*   9   */
        0x0402,     /*   10  */
        0x0403,     /*   11  */
        0x0404,     /*   12  */
        0x0020,     /*   13  */
        0x0021,     /*   14  */
        0x0022,     /*   15  */
        0x0030,     /*   16  */
        0x0031,     /*   17  */
        0x0103,     /*   18  */
        0x0104,     /*   19  */
        0x0105,     /*   20  */
        0x0107,     /*   21  */
        0x0108,     /*   22  */
        0x0109,     /*   23  */
        0x010A,     /*   24  */
        0x0023,     /*   25  */
        0x0024,     /*   26  */
        0x0012,     /*   27  */
        0x0013,     /*   28  */
        0x0014,     /*   29  */
        0x0015,     /*   30  */
        0x010B,     /*   31  */
        0x010C,     /*   32  */
        0x010D,     /*   33  */
        0x0032      /*   34  */
        };
        private static UInt16[] RespVer1ToVer2 = new UInt16[] { 
        0x0080,     /*   129 */
        0x0180,     /*   130 */
        0x0094,     /*   131 */
        0x0480,     /*   132 */
        0x0081,     /*   133 */
        0x0481,     /*   134 */
        0x0181,     /*   135 */
        0x0182,     /*   136 */
        0x0183,     /*   137 */
        0x00A1,     /*   138 */
        0x0090,     /*   139 */
        0x0091,     /*   140 */
        0x0092,     /*   141 */
        0x0093,     /*   142 */
        0x00A0      /*   143 */
        };
        /// <summary>
        /// These offsets and sizes must match the tables: 34 command entries starting at code 1 and
        /// 15 response entries starting at code 129.
        /// </summary>
        private const UInt16 PROT_CMD_VER1_OFFSET = 1;
        private const UInt16 PROT_RESP_VER1_OFFSET = 129;
        private const UInt16 PROT_CMD_SIZE = 34;
        private const UInt16 PROT_RESP_SIZE = 15;

        /// <summary>
        /// Converts Version 2 protocol number into Version 1 protocol number
        /// </summary>
        /// <param name="ProtocolCode"></param>
        /// <returns></returns>
        public static UInt16 Ver2ToVer1Conv(UInt16 ProtocolCode)
        {
            // Searches the commands first and then the responses, returning the first match:
            // 0x0400 is found at command index 7 and gives 8, and 0x0094 is found at response
            // index 2 and gives 131. An unknown code returns 0.
            int i;
            //Checks if the code is of Command type
            for (i = 0; i < PROT_CMD_SIZE; i++)
                if (CmdVer1ToVer2[i] == ProtocolCode) return (UInt16)(i+PROT_CMD_VER1_OFFSET);
            //Checks if the code is of Response type
            for (i = 0; i < PROT_RESP_SIZE; i++)
                if (RespVer1ToVer2[i] == ProtocolCode) return (UInt16)(i+PROT_RESP_VER1_OFFSET);
            //code not found
            return 0;
        }
        /// <summary>
        /// Converts Version 1 protocol number into Version 2 protocol number
        /// </summary>
        /// <param name="ProtocolCode"></param>
        /// <returns></returns>
        public static UInt16 Ver1ToVer2Conv(UInt16 ProtocolCode)
        {
            // Codes below 129 are treated as commands: 8 reads command index 7 and gives 0x0400,
            // and 131 reads response index 2 and gives 0x0094. Codes outside 1 to 34 and 129 to
            // 143 fall outside the tables and throw IndexOutOfRangeException.
            if (ProtocolCode < PROT_RESP_VER1_OFFSET)
            {
                return CmdVer1ToVer2[ProtocolCode - 1];
            }
            else
            {
                return RespVer1ToVer2[ProtocolCode - PROT_RESP_VER1_OFFSET];
            }
        }
    }
}
