#region Namespaces

////////////////////////////////////////////////////////////////////////////////////////////////////
//
// Namespaces
//
////////////////////////////////////////////////////////////////////////////////////////////////////
using System.Linq;

using BellaZa;
using GalroMex.SDP.Packets.Base;

#endregion

namespace GalroMex.SDP.Packets
{
	#region Commands

	////////////////////////////////////////////////////////////////////////////////////////////////////
	//
	// Commands
	//
	////////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// The PC Sends these commands to the Venus Manager task.
	/// </summary>
	public enum ProtocolVenusCommands
	{
		/// <summary>
		/// This command is used to poll both ISE Measurement sets.
		/// </summary>
		PROT_CMD_VENUSMNGR_READ_ISE_MEAS1 = 512,
		/// <summary>
		/// This command is used to poll both ISE Measurement sets.
		/// </summary>
		PROT_CMD_VENUSMNGR_READ_ISE_MEAS2 = 513,
		/// <summary>
		/// This command is used to request measurements from both of the
		/// associated DDUs.
		/// </summary>
		PROT_CMD_VENUSMNGR_READ_SE_MEAS = 514,
		/// <summary>
		/// This command is used to start the current inverter.  This
		/// command will be enabled by the grid monitor/firmware update.
		/// </summary>
		PROT_CMD_VENUSMNGR_START_INVERTER = 515,
		/// <summary>
		/// Command to provide ISE duty cycle parameters.
		/// </summary>
		PROT_CMD_VENUSMNGR_ISE_DUTY_CYCLE = 516,
		/// <summary>
		/// Command to retrieve the system status.  This includes all state
		/// machine status and four time periods used.
		/// </summary>
		PROT_CMD_VENUSMNGR_GET_SYS_STATUS = 517,
		/// <summary>
		/// Command to retrieve a set of Telemetry parameters from the
		/// given inverter.
		/// </summary>
		PROT_CMD_VENUSMNGR_GET_TELEM = 518,
		/// <summary>
		/// This command is used to start/stop the ISE receive test.
		/// </summary>
		PROT_CMD_VENUSMNGR_RX_TEST_INIT = 519,
		/// <summary>
		/// Command to retrieve receive test RMS results.
		/// </summary>
		PROT_CMD_VENUSMNGR_RX_TEST = 520,
		/// <summary>
		/// This command starts the ISE transmit test.
		/// </summary>
		PROT_CMD_VENUSMNGR_TX_TEST_START = 521,
		/// <summary>
		/// This command stops the ISE transmit test.
		/// </summary>
		PROT_CMD_VENUSMNGR_TX_TEST_STOP = 522,
		/// <summary>
		/// This command is used to enable/disable ISE transmits.
		/// </summary>
		PROT_CMD_VENUSMNGR_SET_TX_ENABLE = 523,
		/// <summary>
		/// This command is used to enable the ISE watchdog timer.
		/// </summary>
		PROT_CMD_VENUSMNGR_ENABLE_ISE_WD = 524,
		/// <summary>
		/// This command is used to disable the ISE watchdog timer.
		/// </summary>
		PROT_CMD_VENUSMNGR_DISABLE_ISE_WD = 525,
		/// <summary>
		/// This command is used to retrieve the current country code.
		/// </summary>
		PROT_CMD_VENUSMNGR_GET_COUNTRY_CODE = 526,
		/// <summary>
		/// This command is used to update the country code in firmwvare.
		/// </summary>
		PROT_CMD_VENUSMNGR_SET_COUNTRY = 527,
		/// <summary>
		/// Command to enter/exit privileged mode.
		/// </summary>
		PROT_CMD_VENUSMNGR_PRIVILEGED_MODE = 528,
		/// <summary>
		/// Command to write a parameter privileged data.
		/// </summary>
		PROT_CMD_VENUSMNGR_PRIVILEGED_SET_PARAM = 529,
		/// <summary>
		/// Command to read a privileged event from firmware.
		/// </summary>
		PROT_CMD_VENUSMNGR_PRIVILEGED_GET_EVENT = 530,
		/// <summary>
		/// Command to read a privileged environmental status data.
		/// </summary>
		PROT_CMD_VENUSMNGR_PRIVILEGED_GET_STATUS = 531,
		/// <summary>
		/// Command to start the Current-as-a-Modem.
		/// </summary>
		PROT_CMD_VENUSMNGR_CURRENT_MODEM_START = 532,
		/// <summary>
		/// Command to send data via the Current-as-a-Modem.
		/// </summary>
		PROT_CMD_VENUSMNGR_CURRENT_MODEM_SEND = 533,
		/// <summary>
		/// Command to send a pairing request message.
		/// </summary>
		PROT_CMD_VENUSMNGR_CURRENT_MODEM_SEND_PAIRING = 534,
		/// <summary>
		/// Command to retrieve the Current-as-a-Modem status.
		/// </summary>
		PROT_CMD_VENUSMNGR_CURRENT_MODEM_GET_STATUS = 535,
		/// <summary>
		/// Command to send the two keep-alive data bits from the CaM.
		/// </summary>
		PROT_CMD_VENUSMNGR_KA_DATA_SEND = 536,
		/// <summary>
		/// Command to end pairing of the Current-as-a-Modem.
		/// </summary>
		PROT_CMD_VENUSMNGR_CURRENT_MODEM_END_PAIRING = 537,
		/// <summary>
		/// Command to immediately start grid monitor preamble detection.
		/// </summary>
		PROT_CMD_VENUSMNGR_FORCE_GRID_MON = 538,
		/// <summary>
		/// Command to skip the pre-charge time and immediately start grid
		/// monitor preamble detection.
		/// </summary>
		PROT_CMD_VENUSMNGR_FORCE_SKIP_GRID_MON = 539,
		/// <summary>
		/// Since there are not longer any "supervisor" messages, this is a new
		/// PC call to initiate the simple supervise cycles once the system
		/// is running: start supervisor, poll, dwell, supervisor temperature again,
		/// poll overvoltage, dwell.
		/// </summary>
		PROT_CMD_VENUSMNGR_START_SUPERVISE = 540,
		/// <summary>
		/// Command to retrieve A/D converted measurements, like bus voltage,
		/// via the Venus comm/meter microcontroller.
		/// </summary>
		PROT_CMD_VENUSMNGR_READ_A2D_MEAS = 541,
		/// <summary>
		/// Command to retrieve the preloaded country-specific default settings.
		/// </summary>
		PROT_CMD_VENUSMNGR_GET_COUNTRY_DEFAULTS = 542,
		/// <summary>
		/// Command for PC to set the product model.
		/// </summary>
		PROT_CMD_VENUSMNGR_SET_PRODUCT_MODEL = 543,
		/// <summary>
		/// Command for PC to query product model.
		/// </summary>
		PROT_CMD_VENUSMNGR_GET_PRODUCT_MODEL = 544,
		/// <summary>
		/// Command for PC to write dynamic inverter power set points.
		/// </summary>
		PROT_CMD_VENUSMNGR_SET_DYNAMIC_INVPWR_PARAM = 545,
		/// <summary>
		/// Command for PC to force all inverters into burn in mode.
		/// </summary>
		PROT_CMD_INVERTER_ENTER_BURN_INVPWR_MODE = 546,
		/// <summary>
		/// Command to cause MPP travel.
		/// </summary>
		PROT_CMD_VENUSMNGR_MPPT_TRAVEL = 547,
		/// <summary>
		/// Command to set power parameters.
		/// </summary>
		PROT_CMD_VENUSMNGR_SET_PWR_PARAM = 548,
		/// <summary>
		/// Command to for PC to set Current as a Modem's data bit.
		/// </summary>
		PROT_CMD_INVERTER_CURRENT_MODEM_SET_DATA_BIT = 549,

		COUNT
	}
	#endregion // Commands

	#region Responses

	////////////////////////////////////////////////////////////////////////////////////////////////////
	//
	// Responses
	//
	////////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// These are all single response commands that the comm board can
	/// send to the PC.
	/// </summary>
	public enum ProtocolVenusResponses
	{
		/// <summary>
		/// This response returns the sampled grid frequency.
		/// </summary>
		PROT_RESP_VENUSMNGR_READ_ISE_MEAS1 = 640,
		/// <summary>
		/// This response returns the sampled grid magnitude.
		/// </summary>
		PROT_RESP_VENUSMNGR_READ_ISE_MEAS2 = 641,
		/// <summary>
		/// This response returns the power and energy values associated
		/// with the connected DDU.
		/// </summary>
		PROT_RESP_VENUSMNGR_READ_SE_MEAS = 642,
		/// <summary>
		/// This system status command returns the Grid Monitor result
		/// as well as the ISE, inverter, etc "state machine"
		/// variables.
		/// </summary>
		PROT_RESP_VENUSMNGR_GET_SYS_STATUS = 643,
		/// <summary>
		/// This command "slices and dices" a bunch of parameters from
		/// the inverter for PC consumption.
		/// </summary>
		PROT_RESP_VENUSMNGR_GET_TELEM = 644,
		/// <summary>
		/// This command is used to retrieve receive test results.
		/// </summary>
		PROT_RESP_VENUSMNGR_RX_TEST = 645,
		/// <summary>
		/// Command to retrieve the country code.
		/// </summary>
		PROT_RESP_VENUSMNGR_GET_COUNTRY_CODE = 646,
		/// <summary>
		/// Command to retrieve privileged event numbers from firmware.
		/// </summary>
		PROT_RESP_VENUSMNGR_PRIVILEGED_GET_EVENT = 647,
		/// <summary>
		/// Command to retrieve count from firmware for a requested event.
		/// </summary>
		PROT_RESP_VENUSMNGR_PRIVILEGED_GET_STATUS = 648,
		/// <summary>
		/// Command to retrieve status for a requested packets.
		/// </summary>
		PROT_RESP_VENUSMNGR_CURRENT_MODEM_GET_STATUS = 649,
		/// <summary>
		/// Command to retrieve the ADC results from the firmware.
		/// </summary>
		PROT_RESP_VENUSMNGR_READ_A2D_MEAS = 650,
		/// <summary>
		/// Command to retrieve the country defaults.
		/// </summary>
		PROT_RESP_VENUSMNGR_GET_COUNTRY_DEFAULTS = 651,
		/// <summary>
		/// Command to retrieve the current inverter model.
		/// </summary>
		PROT_RESP_VENUSMNGR_GET_PRODUCT_MODEL = 652,
		/// <summary>
		/// Response to the dynamic parameter setting.
		/// </summary>
		PROT_RESP_VENUSMNGR_SET_DYNAMIC_ISE_PARAM = 653,

		COUNT
	}
	#endregion // Responses
}
