/*
 * Holds the data shapes for PLC telemetry: a generic frame made of a header plus raw bytes, a
 * one-byte-per-field view of a 13-byte packed record, and the decoded result with scaled values,
 * record type and checksum status.
 */
using System;
 
namespace PlcTelem
{
	public class XPlcTelemGeneral
	{
		public TelemGeneral.XTelemHeader Header = new TelemGeneral.XTelemHeader();
		public Byte[] Data;
	}

	public class XTelemMercuryPacked
	{
		/// <summary>
		/// Fields follow the raw byte order. Names ending in 1 are high bytes and names ending in 0
		/// are low bytes of 16-bit values.
		/// </summary>
		public byte Id3_Conf;
		public byte Id2;
		public byte Id1;
		public byte Id0;

		public byte Power1;
		public byte Power0;
		public byte Vi;
		public byte Vo;
		public byte Iin;

		public byte Sec1;
		public byte Sec0;

		public byte Crc1;
		public byte Crc0;
	}
	public class XTelemMercuryUnpacked
	{
		public const int VI_Q = 4;
		public const int VO_Q = 4;
		public const int POWER_Q = 3;
		public const int TEMP_Q = 2;
		public const int IIN_Q = 8;
		public UInt32 Id;
		public float Iacc;
		// Panel
		public float Power;
		public float Iin;
		public float Vin;
		public float Vout;
		public float AvgTemp;
		public UInt16 Seconds;

		public UInt16 Checksum;

		public EPlcTelemType Type;

		public bool ChecksumOK;
	}
}
