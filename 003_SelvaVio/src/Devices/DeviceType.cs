namespace SelvaVio.Devices
{
public enum DeviceType { PORTIA = 0, VENUS/*ST*/, VENUS_POWER, MARS/*STC*/, MERCURY/*STP*/, JUPITER/*STI*/, JUPITER_POWER, SATURN/*3-PH CONTROLLER*/, GEMINI/*3 PH INV*/, VEGA, VOYAGER, COUNT,
    // The comm board under the names the program's products use for it.
    COMM_BOARD = PORTIA, COMM_BOARD_2_MODBUS = PORTIA, PORTIA_COMM_BOARD = PORTIA,
    // Names the program uses for no board, an unreached board, a product and its parameter pages.
    NONE = COUNT + 1, UNKNOWN, CABINET, COMM, DSP_1_INVERTER, DSP_1_POWER_RATING, DSP_2_INVERTER, DSP_2_POWER_RATING,
    P, O, I, NEWI, G3_BESS, S_String };

//FILE asw contains the telemetry/params for this enum, don't change these defines w/o updating files 
}
