using System;
using System.Collections.Generic;

namespace ProtocolManager
{
    public class XCmdList
    {
        public const int MAX_CMDS_PER_PACKET = 149;     //!< Max supported commands list is a single packet (1024-16-16)/4=149
        private List<XCmdRecord> m_Records;           //!< List of cmd records
        /// <summary>
        /// Returns the number of commands on list
        /// </summary>
        public int NumCommands
        {
            get
            {
                return(m_Records.Count);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public XCmdList()                                           //!< Constructor
        {
            m_Records = new List<XCmdRecord>();
        }
        /// <summary>
        /// Add command to list
        /// </summary>
        /// <param name="Code">Command code</param>
        /// <param name="Version">Command version</param>
        public void AddCmd(ushort Code, ushort Version)             //!< Add command to list
        {
            XCmdRecord Record = new XCmdRecord();
            Record.Code = Code;
            Record.Version = Version;
            m_Records.Add(Record);
        }
        /// <summary>
        /// Returns command from list by index
        /// </summary>
        /// <param name="Index">Command index</param>
        /// <returns>The command from list</returns>
        public XCmdRecord GetCmd(int Index)                         //!< Get command from list
        {
            return(m_Records[Index]);
        }
    }
}
