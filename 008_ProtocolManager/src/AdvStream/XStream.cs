/*
 * The stream the packet engine reads and writes. A read waits for data only until FinishTime
 * (a Gen.TickCount value the engine sets before each barker and each packet body) and then throws
 * TimeoutException, which the engine turns into its timeout errors. m_Delay, when set, is a pause
 * in milliseconds before each write, for boards that need time between packets.
 */
using System;
using System.IO;
using System.Threading;
using GenFuncs;

namespace AdvStream
{
    public class XStream : XAdvStream
    {
        /// <summary>
        /// Tick count after which a read gives up.
        /// </summary>
        public UInt32 FinishTime;

        /// <summary>
        /// Pause before each write, in milliseconds.
        /// </summary>
        public int m_Delay;

        /// <summary>
        /// Wraps _stream; reads have no time left until FinishTime is set.
        /// </summary>
        public XStream(Stream _stream)
            : base(_stream)
        {
            FinishTime = Gen.TickCount;
        }

        /// <summary>
        /// Milliseconds left until FinishTime, 0 when it has passed.
        /// </summary>
        private int TimeLeft()
        {
            int Left = (int)(FinishTime - Gen.TickCount);
            return Left > 0 ? Left : 0;
        }

        /// <summary>
        /// Reads at least one byte (none when none is asked for), or throws TimeoutException once
        /// FinishTime has passed.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            while (true)
            {
                int Left = TimeLeft();
                if (Left == 0)
                {
                    throw new TimeoutException();
                }
                if (m_Stream.CanTimeout)
                {
                    m_Stream.ReadTimeout = Left;
                }
                try
                {
                    int _read = base.Read(buffer, offset, count);
                    if (_read > 0 || count == 0)
                    {
                        return _read;
                    }
                }
                catch (TimeoutException) { }
                catch (IOException)
                {
                    if (!m_Stream.CanRead)
                    {
                        throw;
                    }
                }
                // nothing yet (end of the data so far, or the wait ran out)
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Writes after the pause m_Delay asks for.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (m_Delay > 0)
            {
                Thread.Sleep(m_Delay);
            }
            base.Write(buffer, offset, count);
        }
    }
}
