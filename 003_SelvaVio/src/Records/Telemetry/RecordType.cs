/*
 * Gives each record kind a fixed code, leaving the values 3 to 15 unused.
 */
namespace SelvaVio.Records.Telemetry
{
	public enum RecordType
	{
		PANEL	= 0,
		STRING = 1,
		CLUSTER = 2,
		INVERTER_1PHASE = 16,
		INVERTER_3PHASE = 17,
		COMBI_STRING = 18,
		COMBI = 19,
		UNIFIED_COMBI_STRING = 20,
		UNIFIED_COMBI = 21,
		/// <summary>
		/// These codes equal the CalroLiaSWType values of the same names.
		/// </summary>
		VENUS = 0x200,
		POLESTAR = 0x300,
		SUNTRACER = 0x400,
		JUPITER = 0x800,
		VEGA = 0xA00
	}
}
