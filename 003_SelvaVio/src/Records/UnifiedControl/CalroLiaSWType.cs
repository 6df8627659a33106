/*
 * Software type codes, each a multiple of 0x100.
 */
namespace SelvaVio.Records.UnifiedControl
{
	public enum CalroLiaSWType
	{
		MERCURY				= 0x0100,
		VENUS_MANAGER		= 0x0200,
		POLESTAR			= 0x0300,
		SUNTRACER			= 0x0400,
		JUPITER_MANAGER		= 0x0800,
		VEGA				= 0x0A00,
		/// <summary>
		/// From here on, no RecordType member has the same value.
		/// </summary>
		COMBI				= 0x0B00,
		INVERTER_POWER		= 0x0C00,
		VENUS_POWER			= 0x0D00,
		JUPITER_POWER		= 0x0E00
	}
}
