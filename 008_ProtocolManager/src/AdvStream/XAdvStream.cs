/*
 * Base of the protocol's stream wrappers: passes every call on to the stream it wraps, and after
 * each read hands the bytes read to the DataIn listeners (a terminal view, a log). Subclasses
 * override Read, Write, Flush and Close to add their own work.
 */
using System;
using System.IO;

namespace AdvStream
{
    public class XAdvStream : Stream
    {
        /// <summary>
        /// The wrapped stream.
        /// </summary>
        protected Stream m_Stream;

        /// <summary>
        /// Raised after a read that returned data.
        /// </summary>
        public event DataInEventHandler DataIn;

        /// <summary>
        /// Wraps _stream.
        /// </summary>
        public XAdvStream(Stream _stream)
        {
            m_Stream = _stream;
        }

        public override bool CanRead { get { return m_Stream.CanRead; } }
        public override bool CanSeek { get { return m_Stream.CanSeek; } }
        public override bool CanWrite { get { return m_Stream.CanWrite; } }
        public override long Length { get { return m_Stream.Length; } }
        public override long Position
        {
            get { return m_Stream.Position; }
            set { m_Stream.Position = value; }
        }
        public override long Seek(long offset, SeekOrigin origin)
        {
            return m_Stream.Seek(offset, origin);
        }
        public override void SetLength(long value)
        {
            m_Stream.SetLength(value);
        }

        /// <summary>
        /// Reads from the wrapped stream and raises DataIn with what came in.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int _read = m_Stream.Read(buffer, offset, count);
            if (_read > 0 && DataIn != null)
            {
                DataIn(new MemoryStream(buffer, offset, _read, false), new DataInEventArgs(_read));
            }
            return _read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            m_Stream.Write(buffer, offset, count);
        }
        public override void Flush()
        {
            m_Stream.Flush();
        }
        public override void Close()
        {
            m_Stream.Close();
            base.Close();
        }
    }
}
