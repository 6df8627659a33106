/*
 * Holds one script's execution state as plain get/set properties with no checks or logic: ScriptId
 * and PortiaId, the last record run and its offset, a modification timestamp, a byte-sized
 * completion value and a CRC.
 */
using SelvaVio.Data;

namespace SelvaVio.BSUF
{
	public class BsufStateScript
	{
		private uint _scriptId;

		private uint _portiaId;

		/// <summary>
		/// A ushort, so values above 65535 cannot be stored here, unlike the uint offset and
		/// timestamp next to it.
		/// </summary>
		private ushort _lastRecordRan;

		private uint _lastModifiedTimeStamp;

		private uint _lastRecordOffset;

		private byte _executionComplete;

		private uint _crc;

		public uint ScriptId
		{
			get
			{
				return _scriptId;
			}
			set
			{
				_scriptId = value;
			}
		}

		public uint PortiaId
		{
			get
			{
				return _portiaId;
			}
			set
			{
				_portiaId = value;
			}
		}

		public ushort LastRecordRan
		{
			get
			{
				return _lastRecordRan;
			}
			set
			{
				_lastRecordRan = value;
			}
		}

		public uint LastModifiedTimeStamp
		{
			get
			{
				return _lastModifiedTimeStamp;
			}
			set
			{
				_lastModifiedTimeStamp = value;
			}
		}

		public uint LastRecordOffset
		{
			get
			{
				return _lastRecordOffset;
			}
			set
			{
				_lastRecordOffset = value;
			}
		}

		public byte ExecutionComplete
		{
			get
			{
				return _executionComplete;
			}
			set
			{
				_executionComplete = value;
			}
		}

		public uint Crc
		{
			get
			{
				return _crc;
			}
			set
			{
				_crc = value;
			}
		}
	}
}
