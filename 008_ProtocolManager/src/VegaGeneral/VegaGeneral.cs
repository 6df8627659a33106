/*
 * Lists Vega process states and event codes, each numbered implicitly from zero in declaration
 * order.
 */
namespace VegaGeneral
{
	using ProtocolManager;
	using System.Net.Sockets;

 public enum EVegaProcessState
 {
  /// <summary>
  /// Values run from 0, so INVMNGR_ILLEGAL_STATE is 8.
  /// </summary>
  INVMNGR_STARTUP_STATE,
  INVMNGR_NIGHT_MODE,
  INVMNGR_MAX_VDC_NOT_SET,
  INVMNGR_WAIT_SWITCHED_ON_STATE,
  INVMNGR_START_SUPERVISE_STATE,
  INVMNGR_OPERATION_STATE,
  INVMNGR_TOTAL_SHUTDOUN_STATE,
  INVMNGR_SYSTEM_RESET_STATE,
  INVMNGR_ILLEGAL_STATE	  
 }

 public enum  EVegaEventCodes
 {
  No_Event,
  Wakeup,
  User_Turn_off,
  Night_Mode,
  System_Reset,
  Test_Mode,
  Switch,
  External_Reset,
  /// <summary>
  /// Reserved entries keep the later codes in place, so Unknown_Error is 14.
  /// </summary>
  EventRsrvd1,
  EventRsrvd2,
  EventRsrvd3,
  EventRsrvd4,
  EventRsrvd5,
  EventRsrvd6,
  Unknown_Error,
  Vdc_Max,
  Over_Voltage,
  Over_Temperature, 
  Under_Temperature,
  I_RCD_Max
 }
}
