/*
 * Wraps an inner Stream so that reads and writes keep retrying until a time budget runs out, and
 * reopens the connection when an operation fails. Derived types set _stream in OpenConnection and
 * report liveness through IsConnected. Read, ReadByte, Write and WriteByte call Reconnect whenever
 * the stream is missing or reported dead. Reconnect closes the old link, reopens it and reapplies
 * the timeouts last given through the ReadTimeout and WriteTimeout setters. Reads and writes each
 * hold their own lock, so one read and one write can run at once, while Reconnect and the
 * forwarding members lock on the instance; calling the public CloseConnection stops further
 * reconnects.
 */
namespace ObneVia.Connections
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base class for derived connection types that provides
    /// common utility functionality. Most connection types
    /// implement communications via a Stream object thus we
    /// provide a framework for instanitaing and cleaning up
    /// the stream objects, as well as provide a common interface
    /// for interacting with such streams.
    /// </summary>
    public abstract class Connection : Stream
    {
        #region Members and Properties

        /// <summary>
        /// Guards the liveness check in IsConnected; derived overrides lock this same object, not
        /// the instance lock.
        /// </summary>
        protected object _isConnectionSynchObj = new object();

        /// <summary>
        /// Member holding the underlying stream of the current object.
        /// Derived classes are almost without exception expected to
        /// populate this member.
        /// </summary>
        protected Stream _stream;

        /// <summary>
        /// We will always attempt to connect if disconnected and read the communication
        /// object is invoked.  That is unless the caller specifically instructs the
        /// communication object not to reconnect. ShouldReconnectOnError is the member
        /// that identifies whether we should perform a reconnect type operation or not.
        /// </summary>
        private bool _shouldReconnectOnError;

        /// <summary>
        /// An object represnting the lock that will be used to ensure only one reader
        /// at a time may do read operations.
        /// </summary>
        private readonly object _readLock;

        /// <summary>
        /// An object represnting the lock that will be used to ensure only one writer
        /// at a time may do write operations.
        /// </summary>
        private readonly object _writeLock;

        /// <summary>
        /// Internal member that captures the last write duration seen by this connection.
        /// This is used so that in the event we reconnect, we can set the same write
        /// duration on it as were last seen before it was disconnected.
        /// </summary>
        private int _lastWriteDuration;

        /// <summary>
        /// Internal member that captures the last read duration seen by this connection.
        /// This is used so that in the event we reconnect, we can set the same read
        /// duration on it as were last seen before it was disconnected.
        /// </summary>
        private int _lastReadDuration;

        /// <summary>
        /// The base version always reports false. For a type that does not override it, every read
        /// and write therefore starts with Reconnect, and Reconnect never takes its early return.
        /// </summary>
        public virtual bool IsConnected
        {
            get
            {
                bool connectionIsAlive;
                lock (_isConnectionSynchObj)
                {
                    connectionIsAlive = false;
                }
                return connectionIsAlive;
            }
        }

        private bool _isRemoteConnection;

        /// <summary>
        /// Locks on the instance, the same monitor used by Reconnect and the forwarding members.
        /// TCPConnection sets it to false and PortReplicatorConnection sets it to true.
        /// </summary>
        public bool RemoteConnection
        {
            get
            {
                bool remote = false;
                lock (this)
                {
                    remote = _isRemoteConnection;
                }
                return remote;
            }
            set
            {
                lock (this)
                {
                    _isRemoteConnection = value;
                }
            }
        }


        #endregion Members and Properties

        #region c'tors

        public Connection()
        {
            // Reconnection starts enabled for this instance only.
            _shouldReconnectOnError = true;

            // The read and write locks are per instance, so a reader and a writer on one
            // connection never block each other in Read or Write.
            _writeLock = new object();
            _readLock = new object();
        }

        #endregion c'tors

        #region Public Methods

        /// <summary>
        /// Like Open() in stream based communications, is the process of
        /// "opening" a connection, which may include setting up connection
        /// parameters.  
        /// </summary>
        /// <remarks>
        /// This method is virtual since for most connection types it will
        /// need derived class implementation in order to instantiate and
        /// open derived connection objects.  This method will be called 
        /// to open a connection and if communication is disrupted, we
        /// default call this method to restablish a connection to the receiving
        /// endpoint as well.
        /// </remarks>
        public virtual void OpenConnection()
        {
        }

        /// <summary>
        /// Equivalent to a hybrid between the Stream.Close method
        /// and the dispose method in that we close the contexts of
        /// the underlying connection and then release unneeded
        /// stream resources.
        /// </summary>
        public void CloseConnection()
        {
            // Passing true marks the close as asked for by the caller, which turns reconnection
            // off.
            CloseConnection(true);
        }

        /// <summary>
        /// Reconnect passes false so that its own close leaves reconnection enabled. Overrides
        /// release their transport first and then call this; afterwards _stream is null, which the
        /// read and write loops take as a reason to reconnect.
        /// </summary>
        protected virtual void CloseConnection(bool isUserInited)
        {
            if (isUserInited)
            {
                // After a caller-initiated close this Connection no longer reconnects.
                _shouldReconnectOnError = false;
            }
            if (_stream != null)
            {
                _stream.Close();
                _stream.Dispose();
            }
            _stream = null;
        }

        private void Reconnect()
        {
            // Monitor locks are reentrant, so the Position setter may call this while it already
            // holds the instance lock.
            lock (this)
            {
                // Another thread may have reconnected while this one waited for the lock.
                if (IsConnected)
                {
                    return;
                }

                if (_shouldReconnectOnError)
                {
                    CloseConnection(false);
                    // For derived types this sets _stream once the link comes up. If it does not,
                    // _stream stays null, the caller's next stream access throws inside its retry
                    // loop, and that loop tries again.
                    OpenConnection();

                    if (_stream != null)
                    {
                        // A newly opened stream has its own default timeouts, so the full
                        // durations last set through the setters are put back. These are not the
                        // shortened values that Read and Write give the stream.
                        _stream.ReadTimeout = _lastReadDuration;
                        _stream.WriteTimeout = _lastWriteDuration;
                    }
                }
            }
        }

        #endregion Public Methods

        #region Overrides of Stream

        /// <summary>
        /// This and the other forwarding members use the current _stream under the instance lock
        /// and need it to be open. Apart from the Position setter, none of them reconnects.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                bool msg;
                lock (this)
                {
                    msg = _stream.CanRead;
                }
                return msg;
            }
        }

        public override bool CanSeek
        {
            get
            {
                bool msg;
                lock (this)
                {
                    msg = _stream.CanSeek;
                }
                return msg;
            }
        }

        [ComVisible(false)]
        public override bool CanTimeout
        {
            get
            {
                bool msg;
                lock (this)
                {
                    msg = _stream.CanTimeout;
                }
                return msg;
            }
        }

        public override bool CanWrite
        {
            get
            {
                bool msg;
                lock (this)
                {
                    msg = _stream.CanWrite;
                }
                return msg;
            }
        }

        public override long Length
        {
            get
            {
                long msg;
                lock (this)
                {
                    msg = _stream.Length;
                }
                return msg;
            }
        }

        public override long Position
        {
            get
            {
                long msg;
                lock (this)
                {
                    msg = _stream.Position;
                }
                return msg;
            }
            set
            {
                lock (this)
                {
                    // This is the only forwarding member that reopens a missing or dead stream
                    // before using it.
                    if (_stream == null || !IsConnected)
                    {
                        Reconnect();
                    }
                    _stream.Position = value;
                }
            }
        }

        [ComVisible(false)]
        public override int ReadTimeout
        {
            get
            {
                int msg;
                lock (this)
                {
                    msg = _stream.ReadTimeout;
                }
                return msg;
            }
            set
            {
                lock (this)
                {
                    // The stream must already be open, because it is set first. The stored value
                    // is the total budget for Read and ReadByte, with -1 meaning no limit. Until
                    // this setter runs the budget is 0, and Read then throws TimeoutException
                    // without reading.
                    _stream.ReadTimeout = value;
                    _lastReadDuration = value;
                }
            }
        }

        [ComVisible(false)]
        public override int WriteTimeout
        {
            get
            {
                int msg;
                lock (this)
                {
                    msg = _stream.WriteTimeout;
                }
                return msg;
            }
            set
            {
                lock (this)
                {
                    // Same as ReadTimeout: it needs an open stream, and it sets the total budget
                    // that Write and WriteByte work against.
                    _stream.WriteTimeout = value;
                    _lastWriteDuration = value;
                }
            }
        }

        public override void Flush()
        {
            lock (this)
            {
                _stream.Flush();
            }
        }

        /// <summary>
        /// Retries the read until the _lastReadDuration budget in milliseconds runs out, or without
        /// end when the budget is -1. Example: with a 500 ms budget and a reconnect that takes 200
        /// ms, the inner stream gets about 300 ms for its read. If that read times out, the loop
        /// tries again with whatever time remains. Once TickCount passes the deadline, a
        /// TimeoutException is thrown. An ArgumentException, or any failure after the caller's
        /// CloseConnection, goes straight to the caller.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            //We will attempt to read for _lastReadDuration ms before failing by throwing
            int timeout = Environment.TickCount + _lastReadDuration;
            // Only one reader at a time. Writers use _writeLock and are not held up by this lock.
            lock (_readLock)
            {
                //Manage our read timeout and potentially read forever if needed
                while (timeout - Environment.TickCount > 0 || (_lastReadDuration == -1))
                {
                    // Covers a stream dropped by an earlier close or a failed reconnect, not only
                    // a dead link.
                    if (_stream == null || !IsConnected)
                    {
                        Reconnect();
                    }

                    try
                    {
                        // With -1 the stream keeps whatever timeout Reconnect or the setter last
                        // gave it.
                        if (_lastReadDuration != -1)
                        {
                            //Update the read timeout of our stream based on how much time
                            //has elapsed after the reconnection attempt and time to spare
                            //bounded by one, the least a network stream takes, in the event of negative.
                            _stream.ReadTimeout = Math.Max(timeout - Environment.TickCount, 1);
                        }
                        // A result of 0 goes straight back to the caller and is not retried.
                        int bytesRead = _stream.Read(buffer, offset, count);

                        //We are good, the read process has succeeded
                        return bytesRead;
                    }
                    catch (TimeoutException) { }
                    catch (ArgumentException) { throw; }
                    catch (Exception)
                    {
                        if (!_shouldReconnectOnError)
                        {
                            throw;
                        }
                        //Reconnect explicitly since we know we are not connected, have
                        //this here for code readability
                        Reconnect();
                    }
                }

                //If you reach here, you are throwing an exception so clean up any 
                //threads/resources first and indicate that you failed
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Same retry scheme as Read for a single byte; the -1 that marks end of stream is passed
        /// back as is.
        /// </summary>
        public override int ReadByte()
        {
            //We will attempt to read for _lastReadDuration ms before failing by throwing
            int timeout = Environment.TickCount + _lastReadDuration;
            lock (_readLock)
            {
                //Manage our read timeout and potentially read forever if needed
                while (timeout - Environment.TickCount > 0 || (_lastReadDuration == -1))
                {
                    if (_stream == null || !IsConnected)
                    {
                        Reconnect();
                    }

                    try
                    {
                        if (_lastReadDuration != -1)
                        {
                            //Update the read timeout of our stream based on how much time
                            //has elapsed after the reconnection attempt and time to spare
                            //bounded by one, the least a network stream takes, in the event of negative.
                            _stream.ReadTimeout = Math.Max(timeout - Environment.TickCount, 1);
                        }
                        int returnValue = _stream.ReadByte();

                        //We are good, the read process has succeeded
                        return returnValue;
                    }
                    catch (TimeoutException) { }
                    catch (ArgumentException) { throw; }
                    catch (Exception)
                    {
                        if (!_shouldReconnectOnError)
                        {
                            throw;
                        }
                        //Reconnect explicitly since we know we are not connected, have
                        //this here for code readability
                        Reconnect();
                    }
                }

                //If you reach here, you are throwing an exception so clean up any 
                //threads/resources first and indicate that you failed
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Forwards without reconnecting, so it needs an open stream.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            long msg;
            lock (this)
            {
                msg = _stream.Seek(offset, origin);
            }

            return msg;
        }

        /// <summary>
        /// Forwards without reconnecting, so it needs an open stream.
        /// </summary>
        public override void SetLength(long value)
        {
            lock (this)
            {
                _stream.SetLength(value);
            }
        }

        /// <summary>
        /// Same retry scheme as Read, using _lastWriteDuration and _writeLock. After a failure the
        /// whole range from offset is written again on the next pass.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            //We will attempt to write for _lastWriteDuration ms before failing by throwing
            int timeout = Environment.TickCount + _lastWriteDuration;
            lock (_writeLock)
            {
                //Manage our write timeout and potentially write forever if needed
                while (timeout - Environment.TickCount > 0 || (_lastWriteDuration == -1))
                {
                    // Covers a missing stream as well as a link that IsConnected reports as down.
                    if (_stream == null || !IsConnected)
                    {
                        Reconnect();
                    }

                    try
                    {
                        if (_lastWriteDuration != -1)
                        {
                            //Update the write timeout of our stream based on how much time
                            //has elapsed after the reconnection attempt and time to spare
                            //bounded by one, the least a network stream takes, in the event of negative.
                            _stream.WriteTimeout = Math.Max(timeout - Environment.TickCount, 1);
                        }

                        // The stream's write timeout was just set to the time remaining, so a slow
                        // write cannot run past the overall deadline by more than one stream
                        // timeout.
                        _stream.Write(buffer, offset, count);

                        //Quick cut out if the write operation does not fail for any reason
                        return;
                    }
                    catch (TimeoutException) { }
                    catch (ArgumentException) { throw; }
                    catch (Exception)
                    {
                        if (!_shouldReconnectOnError)
                        {
                            throw;
                        }
                        //Reconnect explicitly since we know we are not connected, have
                        //this here for code readability
                        Reconnect();
                    }
                }

                //If you reach here, you are throwing an exception so clean up any 
                //threads/resources first and indicate that you failed
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Same retry scheme as Write, for a single byte.
        /// </summary>
        public override void WriteByte(byte value)
        {
            //We will attempt to write for _lastWriteDuration ms before failing by throwing
            int timeout = Environment.TickCount + _lastWriteDuration;
            lock (_writeLock)
            {
                //Manage our write timeout and potentially write forever if needed
                while (timeout - Environment.TickCount > 0 || (_lastWriteDuration == -1))
                {
                    if (_stream == null || !IsConnected)
                    {
                        Reconnect();
                    }

                    try
                    {
                        if (_lastWriteDuration != -1)
                        {
                            //Update the write timeout of our stream based on how much time
                            //has elapsed after the reconnection attempt and time to spare
                            //bounded by one, the least a network stream takes, in the event of negative.
                            _stream.WriteTimeout = Math.Max(timeout - Environment.TickCount, 1);
                        }

                        _stream.WriteByte(value);

                        //Quick cut out if the write operation does not fail for any reason
                        return;
                    }
                    catch (TimeoutException) { }
                    catch (ArgumentException) { throw; }
                    catch (Exception)
                    {
                        if (!_shouldReconnectOnError)
                        {
                            throw;
                        }
                        //Reconnect explicitly since we know we are not connected, have
                        //this here for code readability
                        Reconnect();
                    }
                }

                //If you reach here, you are throwing an exception so clean up any 
                //threads/resources first and indicate that you failed
                throw new TimeoutException();
            }
        }

        #endregion Overrides of Stream
    }
}
