using System;
using System.IO;

namespace ObneVia
{
    /// <summary>
    /// A class that provides access to reading and writing through various methods of the given stream
    /// Similar to the C# StreamReader/StreamWriter/BinaryReader/BinaryWriter combined class
    /// </summary>
    public class ConnectionAccess : IDisposable
    {
        private readonly Stream _baseStream;
        private readonly Object _writeLock = new Object();
        private readonly Object _readLock = new Object();
        private BinaryWriter _writerBinary;
        private BinaryReader _readerBinary;
        private StreamWriter _writerText;
        private StreamReader _readerText;

        /// <summary>
        /// Default constructor for SEConnectionAccess, stream value points to the stream
        /// </summary>
        /// <param name="stream">A pointer to a valid, generated stream.  The stream must be readable and writable</param>
        public ConnectionAccess(Stream stream)
        {
            _baseStream = stream;
            StartAccess();
        }

        /// <summary>
        /// Default destructor that closes all readers and writers to the stream
        /// </summary>
        ~ConnectionAccess()
        {
            CloseAccess();
        }

        /// <summary>
        /// Closes all readers and writers to the stream
        /// </summary>
        public void Dispose()
        {
            CloseAccess();
            GC.SuppressFinalize(this);
        }

        #region Checkers

        /// <summary>
        /// Checks to see if a read operation can be performed
        /// Is true if the reader has been allocated and the base stream has read access
        /// </summary>
        /// <param name="isBinary">Used to determine if the binary reader should be used</param>
        /// <returns>Returns true if a reader access operation can be performed</returns>
        private bool CanUseRead(bool isBinary)
        {
            if (_baseStream != null)
            {
                if ((isBinary && _readerBinary != null) || (!isBinary && _readerText != null))
                {
                    return (_baseStream.CanRead);
                }
            }
            return false;
        }
        
        /// <summary>
        /// Checks to see if a write operation can be performed
        /// Is true if the writer has been allocated and the base stream has write access
        /// </summary>
        /// <param name="isBinary">Used to determine if the binary writer should be used</param>
        /// <returns>Returns true if a writer access operation can be performed</returns>
        private bool CanUseWrite(bool isBinary)
        {
            if (_baseStream != null)
            {
                if ((isBinary && _writerBinary != null) || (!isBinary && _writerText != null))
                {
                    return (_baseStream.CanWrite);
                }
            }
            return false;
        }

        #endregion Checkers

        //Binary Access

        #region ReadBinary

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 1 byte
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public bool ReadBoolean(int timeOutInMiliSec)
        {
            bool val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadBoolean();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 1 byte
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public byte ReadByte(int timeOutInMiliSec)
        {
            byte val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadByte();
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump X bytes (where X is the array size)
        /// </summary>
        /// <param name="count">How much to read</param>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public byte[] ReadBytes(int count, int timeOutInMiliSec)
        {
            byte[] val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadBytes(count);
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 1 byte
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public char ReadChar(int timeOutInMiliSec)
        {
            char val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadChar();
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump X bytes (where X is the array size)
        /// </summary>
        /// <param name="count">How much to read</param>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public char[] ReadChars(int count, int timeOutInMiliSec)
        {
            char[] val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadChars(count);
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 16 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public decimal ReadDecimal(int timeOutInMiliSec)
        {
            decimal val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadDecimal();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 8 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public double ReadDouble(int timeOutInMiliSec)
        {
            double val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadDouble();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 2 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public short ReadInt16(int timeOutInMiliSec)
        {
            short val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadInt16();
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 4 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public int ReadInt32(int timeOutInMiliSec)
        {
            int val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadInt32();
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 8 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public long ReadInt64(int timeOutInMiliSec)
        {
            long val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadInt64();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 2 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public UInt16 ReadUInt16(int timeOutInMiliSec)
        {
            UInt16 val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadUInt16();
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 4 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public UInt32 ReadUInt32(int timeOutInMiliSec)
        {
            UInt32 val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadUInt32();
            }
            return val;
        }
        
        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 8 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public UInt64 ReadUInt64(int timeOutInMiliSec)
        {
            UInt64 val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadUInt64();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 1 byte
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public SByte ReadSByte(int timeOutInMiliSec)
        {
            SByte val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadSByte();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump 4 bytes
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public float ReadSingle(int timeOutInMiliSec)
        {
            float val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadSingle();
            }
            return val;
        }

        /// <summary>
        /// Reads the expected amount of data in the expected data type from the stream
        /// Read is expected to jump X bytes (based on the string size)
        /// </summary>
        /// <param name="timeOutInMiliSec">How long to try reading before time out</param>
        /// <returns>Data from the stream in the expected data type</returns>
        public string ReadString(int timeOutInMiliSec)
        {
            string val;
            lock (_readLock)
            {
                CanUseRead(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                val = _readerBinary.ReadString();
            }
            return val;
        }
        #endregion ReadBinary
        #region WriteBinary
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is 1 byte
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(bool value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is 1 byte
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(byte value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump X bytes (where X is the array size)
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(byte[] value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 1 byte
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(char value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump X bytes (where X is the array size)
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(char[] value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 16 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(decimal value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 8 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(double value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 4 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(float value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 4 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(int value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 8 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(long value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 1 byte
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(sbyte value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 2 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(short value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump X bytes (where X is the array size)
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(string value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 4 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(uint value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        
        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 8 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(ulong value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }

        /// <summary>
        /// Writes the value to the connection
        /// Write to the connection is expected to jump 2 bytes
        /// </summary>
        /// <param name="value">The data to be sent</param>
        /// <param name="timeOutInMiliSec">How long the method should try to send</param>
        public void Write(ushort value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(true);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerBinary.Write(value);
                _writerBinary.Flush();
            }
        }
        #endregion WriteBinary

        //Text Access

        #region ReadText
        /// <summary>
        /// Reads a single line of text from the stream
        /// </summary>
        /// <param name="timeOutInMiliSec">How long the method should try to read for</param>
        /// <returns>A single line of text read from the stream</returns>
        public string ReadLine(int timeOutInMiliSec)
        {
            string val;
            lock (_readLock)
            {
                CanUseRead(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                // Read a char at a time through the binary reader, which takes no bytes past the
                // line's end, so a binary read after it finds the bytes that follow.
                System.Text.StringBuilder line = new System.Text.StringBuilder();
                int next;
                while ((next = _readerBinary.Read()) >= 0 && next != '\n')
                {
                    line.Append((char)next);
                }
                val = (next < 0 && line.Length == 0) ? null : line.ToString().TrimEnd('\r');
            }
            return val;
        }
        
        /// <summary>
        /// Reads the stream from it's current position to the end of the stream
        /// </summary>
        /// <param name="timeOutInMiliSec">How long the method should try to read for</param>
        /// <returns>All readable data from the stream as a string</returns>
        public string ReadToEnd(int timeOutInMiliSec)
        {
            string val;
            lock (_readLock)
            {
                CanUseRead(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.ReadTimeout = timeOutInMiliSec;
                }
                System.Text.StringBuilder text = new System.Text.StringBuilder();
                int next;
                while ((next = _readerBinary.Read()) >= 0)
                {
                    text.Append((char)next);
                }
                val = text.ToString();
            }
            return val;
        }
        #endregion ReadText
        #region WriteText
        /// <summary>
        /// Writes a value to the stream
        /// </summary>
        /// <param name="value">The value to write to the stream</param>
        public void TWrite(Object value, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerText.Write(value);
                _writerText.Flush();
            }
        }

        /// <summary>
        /// Writes a printf style formatted string to the stream
        /// </summary>
        /// <param name="format">The format of the string</param>
        /// <param name="arg0">Additional arguments required for the printf style format (as defined by C#)</param>
        public void TWrite(string format, object arg0, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerText.Write(format, arg0);
                _writerText.Flush();
            }
        }

        /// <summary>
        /// Writes a printf style formatted string to the stream
        /// </summary>
        /// <param name="format">The format of the string</param>
        /// <param name="arg">Additional arguments required for the printf style format (as defined by C#)</param>
        public void TWrite(int timeOutInMiliSec, string format, params object[] arg)
        {
            lock (_writeLock)
            {
                CanUseWrite(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerText.Write(format, arg);
                _writerText.Flush();
            }
        }

        /// <summary>
        /// Writes a range of characters to the stream
        /// </summary>
        /// <param name="vals">The characters to write from</param>
        /// <param name="index">The position of the first character to write</param>
        /// <param name="count">How many characters to write</param>
        public void TWrite(char[] vals, int index, int count, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerText.Write(vals, index, count);
                _writerText.Flush();
            }
        }

        /// <summary>
        /// Writes a printf style formatted string to the stream
        /// </summary>
        /// <param name="format">The format of the string</param>
        /// <param name="arg0">Additional arguments required for the printf style format (as defined by C#)</param>
        /// <param name="arg1">Additional arguments required for the printf style format (as defined by C#)</param>
        public void TWrite(string format, object arg0, object arg1, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerText.Write(format, arg0, arg1);
                _writerText.Flush();
            }
        }

        /// <summary>
        /// Writes a printf style formatted string to the stream
        /// </summary>
        /// <param name="format">The format of the string</param>
        /// <param name="arg0">Additional arguments required for the printf style format (as defined by C#)</param>
        /// <param name="arg1">Additional arguments required for the printf style format (as defined by C#)</param>
        /// <param name="arg2">Additional arguments required for the printf style format (as defined by C#)</param>
        public void TWrite(string format, object arg0, object arg1, object arg2, int timeOutInMiliSec)
        {
            lock (_writeLock)
            {
                CanUseWrite(false);
                if (_baseStream.CanTimeout)
                {
                    _baseStream.WriteTimeout = timeOutInMiliSec;
                }

                _writerText.Write(format, arg0, arg1, arg2);
                _writerText.Flush();
            }
        }
        #endregion WriteText

        #region Start/Close
        private void StartAccess()
        {
            _writerBinary = new BinaryWriter(_baseStream);
            _readerBinary = new BinaryReader(_baseStream);
            _writerText = new StreamWriter(_baseStream);
            _readerText = new StreamReader(_baseStream);
        }
        private void CloseAccess()
        {
            try
            {
                if (_writerBinary != null)
                {
                    _writerBinary.Close();
                }
                if (_readerBinary != null)
                {
                    _readerBinary.Close();
                }

                if (_writerText != null)
                {
                    _writerText.Close();
                }
                if (_readerText != null)
                {
                    _readerText.Close();
                }
            }
            catch (Exception)
            {
            }
            _writerBinary = null;
            _readerBinary = null;
            _writerText = null;
            _readerText = null;
        }
        #endregion Start/Close
    }
}
