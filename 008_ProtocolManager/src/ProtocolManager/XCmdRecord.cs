/*
 * Holds one command entry, a 16-bit code and a 16-bit version, which RECORD_SIZE counts as 4
 * bytes. The properties read and write the two fields without any checks.
 */
using System;

namespace ProtocolManager
{
    public class XCmdRecord
    {
        public const int RECORD_SIZE = 4;   //!< Size of command record (2 + 2 = Code + Version)
        private ushort m_Code;            //!< Command code
        private ushort m_Version;         //!< Ommand version
        public ushort Code
        {
            get
            {
                return (m_Code);
            }
            set
            {
                m_Code = value;
            }
        }
        public ushort Version
        {
            get
            {
                return (m_Version);
            }
            set
            {
                m_Version = value;
            }
        }
    }
}
