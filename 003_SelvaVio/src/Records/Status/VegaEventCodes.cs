/*
 * Event codes numbered by position, starting at zero.
 */
namespace SelvaVio.Records.Status
{
	public enum VegaEventCodes
	{
		/// <summary>
		/// Later members count up by one, so Unknown_Error is 14 and I_RCD_Max is 19.
		/// </summary>
		No_Event = 0
		,Wakeup
		,User_Turn_off
		,Night_Mode
		,System_Reset
		,Test_Mode
		,Switch
		,External_Reset
		,EventRsrvd1
		,EventRsrvd2
		,EventRsrvd3
		,EventRsrvd4
		,EventRsrvd5
		,EventRsrvd6
		,Unknown_Error
		,Vdc_Max
		,Over_Voltage
		,Over_Temperature
		,Under_Temperature
		,I_RCD_Max
	}
}
