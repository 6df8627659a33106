/*
 * What an XAdvStream tells its DataIn listeners: how many bytes came in. The sender is a
 * MemoryStream over those bytes.
 */
using System;

namespace AdvStream
{
    public class DataInEventArgs : EventArgs
    {
        /// <summary>
        /// Number of bytes read.
        /// </summary>
        public long Len;

        /// <summary>
        /// Arguments for Len bytes read.
        /// </summary>
        public DataInEventArgs(long Len)
        {
            this.Len = Len;
        }
    }
}
