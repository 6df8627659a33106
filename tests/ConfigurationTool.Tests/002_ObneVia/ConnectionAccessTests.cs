/*
 * Checks that reading a text line through ConnectionAccess stops at the line break, so a binary
 * read that follows starts on the very next byte.
 */
using System.IO;
using System.Text;
using ObneVia;
using Xunit;

namespace ConfigurationTool.Tests.ObneViaTests
{
    public class ConnectionAccessTests
    {
        [Fact]
        public void BinaryReadAfterATextLineGetsTheBytesThatFollowIt()
        {
            MemoryStream stream = new MemoryStream();
            byte[] line = Encoding.UTF8.GetBytes("OK\r\n");
            stream.Write(line, 0, line.Length);
            stream.Write(new byte[] { 1, 2, 3, 4 }, 0, 4);
            // Writing left the position at the end; rewinding lets ConnectionAccess read from the
            // first byte.
            stream.Position = 0;
            ConnectionAccess access = new ConnectionAccess(stream);

            Assert.Equal("OK", access.ReadLine(100));
            // The bytes 1, 2, 3, 4 read little-endian give 0x04030201.
            Assert.Equal(0x04030201, access.ReadInt32(100));
        }
    }
}
