/*
 * Copies each incoming chunk from the sender's MemoryStream into an internal buffer with 5000
 * bytes of initial capacity. It then raises TerminalUpdate with the chunk length, passing the
 * internal buffer itself as sender and a position of 0.
 */
using System;
using System.IO;

namespace TerminalManager
{
    public class XTerminal
    {
        private System.IO.MemoryStream m_TermialStream = new MemoryStream(5000);
        public void DataInEventHandler(object Sender , AdvStream.DataInEventArgs e)
        {
            // The sender must be a MemoryStream positioned at the new data. The code reads e.Len
            // bytes one at a time, and a ReadByte at the end of the stream returns -1, which is
            // stored as 255.
            System.IO.MemoryStream DataStream = (MemoryStream)Sender;
            byte[] Data = new byte [e.Len];
            long DataLen = e.Len;
            int i = 0;
            for (i = 0; i < DataLen; i++)
                Data[i] = (byte)DataStream.ReadByte();
            // Each write appends at the buffer's current position, and the MemoryStream grows past
            // 5000 bytes as needed.
            m_TermialStream.Write(Data, 0, Data.Length);
            TerminalUpdateEventArgs TerminalArgs = new TerminalUpdateEventArgs(DataLen, 0);
            TerminalUpdateOn(m_TermialStream , TerminalArgs);
        }
        public delegate void TerminalUpdateEventHandler(object sender, TerminalUpdateEventArgs e);
        public event TerminalUpdateEventHandler TerminalUpdate;
        public void TerminalUpdateOn(object Sender,TerminalUpdateEventArgs e)
        {
            // At least one handler must be attached before data arrives, because the event is
            // invoked without a null check.
            TerminalUpdate(Sender, e);
        }

    }
    public class TerminalUpdateEventArgs : EventArgs
    {
        private long Length;
        private long Position;
        public TerminalUpdateEventArgs(long Len,long Position)
        {
            this.Length = Len;
            this.Position = Position ;
        }
        public long Len
        {
            get
            {
                return (Length);
            }
            set
            {
                Length = value;
            }
        }
        public long Pos
        {
            get
            {
                return (Position);
            }
            set
            {
                Position = value;
            }
        }
    }
}
