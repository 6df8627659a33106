using System;
using System.IO;
using SelvaVio.Devices;
using BellaZa.Common;
using SelvaVio.Records.Parameter;

namespace SelvaVio.BSUF
{
	/// <summary>
	/// Class that holds information for Bsuf general command
	/// </summary>
	public class BSufRecordScriptGeneralCommand : BSufRecordScript
    {
		/// <summary>
		/// Type of command
		/// </summary>
		private ushort _code;

        public ushort Code
        {
            get { return _code; }
            set { _code = value; }
        }

		/// <summary>
		/// Id of record
		/// </summary>
		private ushort _id;

        public ushort Id
        {
            get { return _id; }
            set { _id = value; }
        }

		/// <summary>
		/// Source address 
		/// </summary>
		private uint _source;

        public uint Source
        {
            get { return _source; }
            set { _source = value; }
        }

		/// <summary>
		/// Destination address
		/// </summary>
		private uint _destination;

        public uint Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

		/// <summary>
		/// Expected Response does not mean expected,
        /// simply how long to wait before retrying
		/// </summary>
		private ushort _expectedResponse;

        public ushort ExpectedResponse
        {
            get { return _expectedResponse; }
            set { _expectedResponse = value; }
        }

		/// <summary>
		/// Max number of tries to communicate with device
		/// </summary>
		private ushort _numTries;

        public ushort NumTries
        {
            get { return _numTries; }
            set { _numTries = value; }
        }

		/// <summary>
		/// Max time in ms to wait for a response
		/// </summary>
		private ushort _commandTimeout;

        public ushort CommandTimeout {
            get { return _commandTimeout; }
            set { _commandTimeout = value; }
        }

		/// <summary>
		/// Possible extra data needed for the command
		/// </summary>
		private byte[] _data;

        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
		/// Default constructor
		/// </summary>
        public BSufRecordScriptGeneralCommand()
			: base()
		{ }

		/// <summary>
		/// Parses data out of a file.
		/// </summary>
		/// <param name="reader"> file reader to get data from file </param>
		public override void ParseData(BinaryReader reader)
		{
			_code = reader.ReadUInt16();
			_id = reader.ReadUInt16();
			_source = reader.ReadUInt32();
			_destination = reader.ReadUInt32();
			_expectedResponse = reader.ReadUInt16();
			_numTries = reader.ReadUInt16();
			_commandTimeout = reader.ReadUInt16();

			// data length
			const uint headerLength = 2 + 2 + 4 + 4 + 2 + 2 + 2;
			if (Size < headerLength)
			{
				throw new InvalidDataException();
			}
			uint dataLength = Size - headerLength;

			// if any data left
			if (dataLength > 0)
			{
				if (dataLength > int.MaxValue
					|| (reader.BaseStream.CanSeek
						&& dataLength > reader.BaseStream.Length - reader.BaseStream.Position))
				{
					throw new InvalidDataException();
				}
				_data = reader.ReadBytes((int)dataLength);
			}
		}
	}

}
