namespace SelvaVio.Devices
{
public enum DeviceType { PORTIA = 0, VENUS/*ST*/, VENUS_POWER, MARS/*STC*/, MERCURY/*STP*/, JUPITER/*STI*/, JUPITER_POWER, SATURN/*3-PH CONTROLLER*/, GEMINI/*3 PH INV*/, VEGA, VOYAGER, COUNT }; 
//FILE asw contains the telemetry/params for this enum, don't change these defines w/o updating files 
}
