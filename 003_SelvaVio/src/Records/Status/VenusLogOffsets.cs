/*
 * Offsets spaced 0x1000 apart, from 0x0000 for the log to 0x4000.
 */
namespace SelvaVio.Records.Status
{
	public enum VenusLogOffsets
	{
		VENUSLOG_LOG_OFFSET					= 0x0000
		,VENUSLOG_INVERR_OFFSET				= 0x1000
		,VENUSLOG_SUPERR_OFFSET				= 0x2000
		,VENUSLOG_ISEERR_OFFSET				= 0x3000
		,VENUSLOG_COUNTRY_OFFSET			= 0x4000
	}
}
