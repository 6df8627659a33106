/*
 * Decodes a raw PLC telemetry frame into scaled values. TelemMercuryUnpack first copies the first
 * 13 data bytes into the packed form through TelemGeneralToMercuryPacked. It then picks the layout
 * from the low 3 bits of the first byte, scales the fields, and finally compares a CRC16 over the
 * first 11 bytes with the stored big-endian checksum.
 */
using System;
using GenFuncs;
using GalroMex.Utils;

namespace PlcTelem
{
	public class PlcTelemPacket
	{
		private const int TELEM_CONF_BITS = 3;
		private const int TELEM_CONF_MASK = 0x7;
		private const int TELEM_CONF0 = 0;
		private const int TELEM_CONF1 = 1;	//string + optimizer telem

		private const float TELEM_MAX_POWER = 16384.0f;
		private const float TELEM_MAX_VI = 128.0f;
		private const float TELEM_MAX_VO = 128.0f;
		private const float TELEM_MAX_IIN = 25.6f;

		/// <summary>
		/// Data must hold at least 13 bytes. For a configuration value other than 0 or 1, no field
		/// except ChecksumOK is written, and that check compares against whatever Checksum already
		/// held.
		/// </summary>
		public void TelemMercuryUnpack(ref XPlcTelemGeneral PlcGenTelem, ref XTelemMercuryUnpacked TelemUnpacked)
		{
			XTelemMercuryPacked TelemPacked = new XTelemMercuryPacked();

			TelemGeneralToMercuryPacked(ref PlcGenTelem, ref TelemPacked);

			byte Conf;
			UInt16 Power;

			// The low 3 bits select the layout, and the upper 5 bits of the same byte are the top
			// of the id.
			Conf = (byte)(TelemPacked.Id3_Conf & TELEM_CONF_MASK);

			switch (Conf)
			{
				case TELEM_CONF0:

					Power = (UInt16)((((UInt16)TelemPacked.Power1) << 8 | (UInt16)TelemPacked.Power0));

					// Example: bytes 28 AA BB CC give conf 0x28 & 7 = 0 and 0x28 >> 3 = 5, so Id =
					// 0x05AABBCC.
					TelemUnpacked.Id = ((UInt32)TelemPacked.Id3_Conf >> TELEM_CONF_BITS) << 24 |
					                   ((UInt32)TelemPacked.Id2) << 16 |
					                   ((UInt32)TelemPacked.Id1) << 8 |
					                   ((UInt32)TelemPacked.Id0);
					// Power is in quarter units, voltages in half units and input current in
					// tenths. Raw power 400 gives 100.0, Vi 96 gives 48.0 and Iin 55 gives 5.5.
					TelemUnpacked.Power = Power * 0.25f;
					TelemUnpacked.Iacc = 0.0f;
					TelemUnpacked.Vin = TelemPacked.Vi * 0.5f;
					TelemUnpacked.Vout = TelemPacked.Vo * 0.5f;
					TelemUnpacked.Iin = TelemPacked.Iin * 0.1f;
					TelemUnpacked.AvgTemp = 0;
					TelemUnpacked.Seconds = (UInt16)(TelemPacked.Sec1 << 8 | (UInt16)TelemPacked.Sec0);
					TelemUnpacked.Checksum = ((UInt16)(TelemPacked.Crc1 << 8 | (UInt16)TelemPacked.Crc0));
					TelemUnpacked.Type = EPlcTelemType.TELEM_PANEL;

					break;

				case TELEM_CONF1: //string + optimizer telem
					UInt16 Acc;

					// In this layout the two power bytes carry the accumulated current instead, so
					// Power is set to zero.
					Acc = (UInt16)((((UInt16)TelemPacked.Power1) << 8 | (UInt16)TelemPacked.Power0));

					TelemUnpacked.Id = ((UInt32)TelemPacked.Id3_Conf >> TELEM_CONF_BITS) << 24 |
													 ((UInt32)TelemPacked.Id2) << 16 |
													 ((UInt32)TelemPacked.Id1) << 8 |
													 ((UInt32)TelemPacked.Id0);
					TelemUnpacked.Iacc = Acc * 0.25f;
					TelemUnpacked.Power = 0.0f;
					TelemUnpacked.Vin = TelemPacked.Vi * 0.5f;
					TelemUnpacked.Vout = TelemPacked.Vo * 0.5f;
					TelemUnpacked.Iin = TelemPacked.Iin * 0.1f;
					TelemUnpacked.AvgTemp = 0;
					TelemUnpacked.Seconds = (UInt16)(TelemPacked.Sec1 << 8 | (UInt16)TelemPacked.Sec0);
					TelemUnpacked.Checksum = ((UInt16)(TelemPacked.Crc1 << 8 | (UInt16)TelemPacked.Crc0));
					TelemUnpacked.Type = EPlcTelemType.TELEM_STRING;
					break;
			}

			// Covers 11 bytes, that is the 13-byte record minus its two trailing checksum bytes.
			// It runs whichever configuration was found.
			TelemUnpacked.ChecksumOK = Crc16.Calc((UInt16)0x5A5A, PlcGenTelem.Data, 13 - 2/*Checksum*/) == TelemUnpacked.Checksum;
		}

		/// <summary>
		/// Copies by position only, with no length check. A Data array shorter than 13 bytes throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void TelemGeneralToMercuryPacked(ref XPlcTelemGeneral PlcGenTelem, ref XTelemMercuryPacked TelemPacked)
		{
			TelemPacked.Id3_Conf = PlcGenTelem.Data[0];
			TelemPacked.Id2 = PlcGenTelem.Data[1];
			TelemPacked.Id1 = PlcGenTelem.Data[2];
			TelemPacked.Id0 = PlcGenTelem.Data[3];
			TelemPacked.Power1 = PlcGenTelem.Data[4];
			TelemPacked.Power0 = PlcGenTelem.Data[5];
			TelemPacked.Vi = PlcGenTelem.Data[6];
			TelemPacked.Vo = PlcGenTelem.Data[7];
			TelemPacked.Iin = PlcGenTelem.Data[8];
			TelemPacked.Sec1 = PlcGenTelem.Data[9];
			TelemPacked.Sec0 = PlcGenTelem.Data[10];
			TelemPacked.Crc1 = PlcGenTelem.Data[11];
			TelemPacked.Crc0 = PlcGenTelem.Data[12];
		}

	}
}
