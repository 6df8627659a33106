/*
 * Turns a buffer of concatenated binary records into typed telemetry objects and passes each one
 * to the matching callback. Every record starts with a 2-byte type, a 4-byte id and a 2-byte body
 * length. ParseRecords reads the body fields in a fixed order for known types and then jumps by
 * the declared length, which skips unknown types and any extra trailing bytes. ParsePanelTelem
 * reads only one panel record from the start of a buffer. All values are read little-endian by
 * BinaryReader.
 */
using System;
using System.IO;

namespace Records
{
	public class RecordParser
	{
		public delegate void PanelTelemCallback(XTelem Telem);
		public delegate void Inverter1PhaseTelemCallback(XInverter1PhaseTelem Telem);
		public delegate void Inverter3PhaseTelemCallback(XInverter3PhaseTelem Telem);
		public delegate void LogTelemCallback(XLogTelem Telem);
		public delegate void CombiStringTelemCallback(XGeminiCombiStringTelem Telem);
		public delegate void CombiTelemCallback(XGeminiCombiTelem Telem);
		public delegate void VegaTelemCallback(XVegaTelem Telem);

		/// <summary>
		/// Any of these may be null, in which case that kind of record is parsed and dropped.
		/// String and cluster records are also delivered through m_PanelTelemCallback.
		/// </summary>
		public PanelTelemCallback m_PanelTelemCallback;
		public Inverter1PhaseTelemCallback m_Inverter1PhaseTelemCallback;
		public Inverter3PhaseTelemCallback m_Inverter3PhaseTelemCallback;
		public LogTelemCallback m_LogTelemCallback;
		public CombiStringTelemCallback m_CombiStringTelemCallback;
		public CombiTelemCallback m_CombiTelemCallback;
		public VegaTelemCallback m_VegaTelemCallback;

		/// <summary>
		/// Len counts the valid bytes in Data. A record that starts before Len is read in full even
		/// if it runs past Len, and reading beyond the end of the array throws
		/// EndOfStreamException. A Len of 0 parses nothing.
		/// </summary>
		public void ParseRecords(byte[] Data, UInt16 Len)
		{
			MemoryStream M = new MemoryStream(Data);
			BinaryReader R = new BinaryReader(M);
			
			while (M.Position < Len)
			{
				ERecordType Type;
				Type = (ERecordType)R.ReadUInt16();
				UInt32 Id;
				Id = R.ReadUInt32();
				XTelem PanelTelem;
				XTelem StringTelem;
				XInverter1PhaseTelem Inverter1PhaseTelem;
				XInverter3PhaseTelem Inverter3PhaseTelem;
				XLogTelem LogTelem;
				XGeminiCombiStringTelem CombiStringTelem;
				XGeminiCombiTelem CombiTelem;
				XVegaTelem VegaTelem;
				long StepPos;

				UInt16 Length;
				Length = R.ReadUInt16();
				// Marks the start of the body; the next record begins at StepPos + Length.
				StepPos = M.Position;

				switch (Type)
				{
					case ERecordType.PANEL:
						PanelTelem = new XTelem();
						PanelTelem.Id = Id;
						PanelTelem.Type = Type;
						PanelTelem.Timestamp = R.ReadUInt32();
						PanelTelem.ReceiverId = R.ReadUInt32();
						PanelTelem.DstId = R.ReadUInt32();
						PanelTelem.Seconds = R.ReadUInt32();
						PanelTelem.Vin = R.ReadSingle();
						PanelTelem.Vout = R.ReadSingle();
						PanelTelem.Iin = R.ReadSingle();
						PanelTelem.AccPower = R.ReadSingle();
						PanelTelem.Temperature = R.ReadSingle();
						// ErrReport is optional. The fixed fields take 36 bytes, so a declared
						// Length of 38 reads it, while a Length of 36 yields 0.
						if (M.Position < StepPos + Length)
						{
							PanelTelem.ErrReport = R.ReadUInt16();
						}
						else
						{
							PanelTelem.ErrReport = 0;
						}
						if (m_PanelTelemCallback != null) m_PanelTelemCallback(PanelTelem);
						break;

					// Both types share one layout, which has no DstId but adds AccIin. They go to
					// the panel callback, and Type tells them apart.
					case ERecordType.STRING:
					case ERecordType.CLUSTER:
						StringTelem = new XTelem();
						StringTelem.Id = Id;
						StringTelem.Type = Type;
						StringTelem.Timestamp = R.ReadUInt32();
						StringTelem.ReceiverId = R.ReadUInt32();
						StringTelem.Seconds = R.ReadUInt32();
						StringTelem.Vin = R.ReadSingle();
						StringTelem.Vout = R.ReadSingle();
						StringTelem.Iin = R.ReadSingle();
						StringTelem.AccPower = R.ReadSingle();
						StringTelem.AccIin = R.ReadSingle();
						StringTelem.Temperature = R.ReadSingle();
						if (m_PanelTelemCallback != null) m_PanelTelemCallback(StringTelem);
						break;

					case ERecordType.INVERTER_1PHASE:
						Inverter1PhaseTelem = new XInverter1PhaseTelem();
						Inverter1PhaseTelem.Id = Id;
						Inverter1PhaseTelem.Type = Type;
						Inverter1PhaseTelem.Timestamp = R.ReadUInt32();
						Inverter1PhaseTelem.Seconds = R.ReadUInt32();
						Inverter1PhaseTelem.SecondsDelta = R.ReadUInt32();
						Inverter1PhaseTelem.Temperature = R.ReadSingle();
						Inverter1PhaseTelem.AccPowerAC = R.ReadSingle();
						Inverter1PhaseTelem.AccPowerDeltaAC = R.ReadSingle();
						Inverter1PhaseTelem.VoltageAC = R.ReadSingle();
						Inverter1PhaseTelem.CurrentAC = R.ReadSingle();
						Inverter1PhaseTelem.FreqAC = R.ReadSingle();
						Inverter1PhaseTelem.AccPowerDC = R.ReadSingle();
						Inverter1PhaseTelem.AccPowerDeltaDC = R.ReadSingle();
						Inverter1PhaseTelem.VoltageDC = R.ReadSingle();
						Inverter1PhaseTelem.CurrentDC = R.ReadSingle();
						if (m_Inverter1PhaseTelemCallback != null) m_Inverter1PhaseTelemCallback(Inverter1PhaseTelem);
						break;

					case ERecordType.INVERTER_3PHASE:
						Inverter3PhaseTelem = new XInverter3PhaseTelem();
						Inverter3PhaseTelem.Id = Id;
						Inverter3PhaseTelem.Type = Type;
						Inverter3PhaseTelem.Timestamp = R.ReadUInt32();
						Inverter3PhaseTelem.Seconds = R.ReadUInt32();
						Inverter3PhaseTelem.SecondsDelta = R.ReadUInt32();
						Inverter3PhaseTelem.Temperature = R.ReadSingle();
						Inverter3PhaseTelem.AccPowerAC = R.ReadSingle();
						Inverter3PhaseTelem.AccPowerDeltaAC = R.ReadSingle();
						Inverter3PhaseTelem.VoltageAC1 = R.ReadSingle();
						Inverter3PhaseTelem.VoltageAC2 = R.ReadSingle();
						Inverter3PhaseTelem.VoltageAC3 = R.ReadSingle();
						Inverter3PhaseTelem.CurrentAC1 = R.ReadSingle();
						Inverter3PhaseTelem.CurrentAC2 = R.ReadSingle();
						Inverter3PhaseTelem.CurrentAC3 = R.ReadSingle();
						Inverter3PhaseTelem.FreqAC1 = R.ReadSingle();
						Inverter3PhaseTelem.FreqAC2 = R.ReadSingle();
						Inverter3PhaseTelem.FreqAC3 = R.ReadSingle();
						Inverter3PhaseTelem.AccPowerDC = R.ReadSingle();
						Inverter3PhaseTelem.AccPowerDeltaDC = R.ReadSingle();
						Inverter3PhaseTelem.VoltageDC = R.ReadSingle();
						Inverter3PhaseTelem.CurrentDC = R.ReadSingle();
						if (m_Inverter3PhaseTelemCallback != null) m_Inverter3PhaseTelemCallback(Inverter3PhaseTelem);
						break;

				// The unified variants are read with the same layout as the plain ones.
				case ERecordType.COMBI_STRING:
				case ERecordType.COMBI_STRING_UNIFIED:
						CombiStringTelem = new XGeminiCombiStringTelem();
						CombiStringTelem.Id = Id;
						CombiStringTelem.Type = Type;
						CombiStringTelem.Timestamp = R.ReadUInt32();
						CombiStringTelem.Seconds = R.ReadUInt32();
						CombiStringTelem.SecondsDelta = R.ReadUInt32();
						CombiStringTelem.InitiatorId = R.ReadUInt32();
						CombiStringTelem.TrippedCode = R.ReadUInt16();
						CombiStringTelem.Status = R.ReadUInt16();
						CombiStringTelem.ErrorCode = R.ReadUInt16();
						CombiStringTelem.StringIndex = R.ReadUInt16();
						CombiStringTelem.GeminiStringIndex = R.ReadUInt16();
						CombiStringTelem.SwitchesStatus = R.ReadUInt16();
						CombiStringTelem.ErrorMeasurement = R.ReadSingle();
						CombiStringTelem.RCDCurrent = R.ReadSingle();
						CombiStringTelem.StringCurrent = R.ReadSingle();
						CombiStringTelem.StringVoltage = R.ReadSingle();
						CombiStringTelem.HSVoltage = R.ReadSingle();
						CombiStringTelem.LSVoltage = R.ReadSingle();
						CombiStringTelem.EnergyDelta = R.ReadSingle();
						CombiStringTelem.Energy = R.ReadSingle();
						if (m_CombiStringTelemCallback != null) m_CombiStringTelemCallback(CombiStringTelem);
						break;

					case ERecordType.COMBI:
				case ERecordType.COMBI_UNIFIED:
						CombiTelem = new XGeminiCombiTelem();
						CombiTelem.Id = Id;
						CombiTelem.Type = Type;
						CombiTelem.Timestamp = R.ReadUInt32();
						CombiTelem.Seconds = R.ReadUInt32();
						CombiTelem.SecondsDelta = R.ReadUInt32();
						CombiTelem.InitiatorId = R.ReadUInt32();
						CombiTelem.TrippedCode = R.ReadUInt16();
						CombiTelem.Status = R.ReadUInt16();
						CombiTelem.ErrorCode = R.ReadUInt16();
						CombiTelem.ActiveStrings = R.ReadUInt16();
						CombiTelem.InverterVoltage = R.ReadSingle();
						CombiTelem.TotalSystemCurrent = R.ReadSingle();
						CombiTelem.Temperature = R.ReadSingle();
						CombiTelem.V_Supply = R.ReadSingle();
						CombiTelem.VCommon5 = R.ReadSingle();
						CombiTelem.Vref1 = R.ReadSingle();
						CombiTelem.Vref2 = R.ReadSingle();
						CombiTelem.EnergyDelta = R.ReadSingle();
						CombiTelem.Energy = R.ReadSingle();
						if (m_CombiTelemCallback != null) m_CombiTelemCallback(CombiTelem);
						break;

					case ERecordType.VEGA:
						VegaTelem = new XVegaTelem();
						VegaTelem.Id = Id;
						VegaTelem.Type = Type;
						VegaTelem.Timestamp = R.ReadUInt32();
						VegaTelem.Seconds = R.ReadUInt32();
						VegaTelem.SecondsDelta = R.ReadUInt32();
						VegaTelem.Temperature = R.ReadSingle();
						VegaTelem.EnergyDC = R.ReadSingle();
						VegaTelem.EnergyDeltaDC = R.ReadSingle();
						VegaTelem.VoltageDC = R.ReadSingle();
						VegaTelem.CurrentDC = R.ReadSingle();
						if (m_VegaTelemCallback != null) m_VegaTelemCallback(VegaTelem);
						break;

				// These three types share one log layout: an error code followed by five float
				// parameters.
				case ERecordType.VENUS:
				case ERecordType.POLESTAR:
				case ERecordType.JUPITER:
						LogTelem = new XLogTelem();
						LogTelem.Id = Id;
						LogTelem.Type = Type;
						LogTelem.Timestamp = R.ReadUInt32();
						LogTelem.ErrCode = R.ReadUInt32();
						LogTelem.Param0 = R.ReadSingle();
						LogTelem.Param1 = R.ReadSingle();
						LogTelem.Param2 = R.ReadSingle();
						LogTelem.Param3 = R.ReadSingle();
						LogTelem.Param4 = R.ReadSingle();
						if (m_LogTelemCallback != null) m_LogTelemCallback(LogTelem);
						break;
				}

				// Repositions even if the case read more or fewer bytes than Length. A short
				// Length therefore moves back, and the next record is read from inside this one.
				M.Position = StepPos + Length; // skip to the next record
			}
		}

		/// <summary>
		/// Returns null when the first record is not PANEL, or when Id is not UInt32.MaxValue and
		/// differs from the record's id. UInt32.MaxValue disables the id filter. The id is compared
		/// only after all fields are read, and ErrReport is never read here.
		/// </summary>
		public static XTelem ParsePanelTelem(byte[] Data, UInt16 Len, UInt32 Id)
		{
			MemoryStream M = new MemoryStream(Data);
			BinaryReader R = new BinaryReader(M);

			ERecordType Type;
			Type = (ERecordType)R.ReadUInt16();
			UInt32 DataId;
			DataId = R.ReadUInt32();
			XTelem PanelTelem;
			UInt16 Length;
			Length = R.ReadUInt16();
			if (Type != ERecordType.PANEL)
			{
				return null;
			}

			PanelTelem = new XTelem();
			PanelTelem.Id = DataId;
			PanelTelem.Type = Type;
			PanelTelem.Timestamp = R.ReadUInt32();
			PanelTelem.ReceiverId = R.ReadUInt32();
			PanelTelem.DstId = R.ReadUInt32();
			PanelTelem.Seconds = R.ReadUInt32();
			PanelTelem.Vin = R.ReadSingle();
			PanelTelem.Vout = R.ReadSingle();
			PanelTelem.Iin = R.ReadSingle();
			PanelTelem.AccPower = R.ReadSingle();
			PanelTelem.Temperature = R.ReadSingle();
			if ((Id != UInt32.MaxValue) && (Id != PanelTelem.Id)) 
			{
				return null;
			}
			return PanelTelem;
		}
	}
}
