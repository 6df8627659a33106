namespace SelvaVio.Devices
{
    /*
If USE_BOARD_PORT_3_AS_WIFI = false
    enable port2/server zigbee
    enable port3/portia or server USB(693 server)
if USE_BOARD_PORT_3_AS_WIFI = true
    enable port2/server zigbee
    don't enable port3 but enable server RS232(677 server)
set RS_232_MODE parameter:
    RS232_MODE::DIRECT
    RS232_MODE::GSM
    RS232_MODE::WIFI
set and save

set SERVER_PORT_MODE_2_127
    SERVER_PORT_MODE::SERVER_PORT_MODE_ZIGBEE_MASTER
    SERVER_PORT_MODE::SERVER_PORT_MODE_ZIGBEE_SLAVE_SINK_ID

if RS232_MODE eq DIRECT or GSM
    SERVER_PORT_MODE_3_127 //port 3/portia port Or server USB
        SERVER_PORT_MODE::SERVER_PORT_MODE_PORtiA

if RS232_MODE eq WIFI
    since device don't use port 3(don't include the port in the enable) required asw < V2.05 so there
    is no check that it doesn't have other enabled port
    SERVER_PORT_MODE_4_127 == SERVER_PORT_MODE::SERVER_PORT_MODE_PORtiA

RS232_MODE::RS232_MODE_DIRECT
    setup SERVER_PORT_MODE_3_127 == SERVER_PORT_MODE::SERVER_PORT_MODE_PORtiA
    setup SERVER_PORT_MODE_4_127 == SERVER_PORT_MODE::SERVER_PORT_MODE_NONE

RS232_MODE::RS232_MODE_WIFI
    can't setup SERVER_PORT_MODE_3_127 != SERVER_PORT_MODE::SERVER_PORT_MODE_PORTiA
    setup SERVER_PORT_MODE_4_127 == SERVER_PORT_MODE::SERVER_PORT_MODE_PORTiA
   
RS232_MODE::RS232_MODE_GSM
    since device don't use port 3(don't include the port in the enable) required asw < V2.05 so there
    is no check that it doesn't have other enabled port
    then can't setup SERVER_PORT_MODE_4_127   
    setup SERVER_PORT_MODE_3_127 == SERVER_PORT_MODE::SERVER_PORT_MODE_PORTiA
*/
    public enum RS232_MODE
    {
        DIRECT,
        GSM,
        WIFI,
        COUNT
    }
}
