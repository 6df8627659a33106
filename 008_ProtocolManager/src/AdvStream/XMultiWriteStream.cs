/*
 * Wraps one stream and copies its traffic to any number of extra output streams. Bytes written go
 * to the wrapped stream first and then to each added output, and bytes read from the wrapped
 * stream are also written to every output. Flush and Close act on the wrapped stream first and
 * then on each output, in the order the outputs were added.
 */
using System.Collections.Generic;
using System.IO;

namespace AdvStream
{
    /// <summary>
    /// Stream that can duplicate the written data into multiple output streams.
    /// e.g. console out (like splitter in unix), log file, after Crc etc...
    /// </summary>
    public class XMultiWriteStream:XAdvStream
    {
        /// <summary>
        /// Outputs keep their insertion order, and no member here removes one. Close also closes
        /// every output.
        /// </summary>
        List<Stream> m_Outputs = new List<Stream>();        // Write outputs

        public XMultiWriteStream(Stream _read_stream):base(_read_stream)
        {

        }
        public void AddOutputStream(Stream _stream)
        {
            m_Outputs.Add(_stream);
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
            foreach (Stream _stream in m_Outputs)
            {
                _stream.Write(buffer, offset, count);
            }
        }
        public override int Read(byte[] buffer, int offset, int count)
        {
            int _read = base.Read(buffer, offset, count);
            foreach (Stream _stream in m_Outputs)
            {
                // Uses the count actually read, not the count requested, so outputs never receive
                // buffer bytes left over from an earlier read.
                _stream.Write(buffer, offset, _read);
            }
            return _read;
        }
        public override void Flush()
        {
            base.Flush();
            foreach (Stream _stream in m_Outputs)
            {
                _stream.Flush();
            }

        }
        public override void Close()
        {
            base.Close();
            foreach (Stream _stream in m_Outputs)
            {
                _stream.Close();
            }
        }

    }
}
