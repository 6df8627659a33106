using System;

namespace ProtocolManager
{
    /// <summary>
    /// Special spacial ids
    /// </summary>
    public class SpecialIds
    {
        //Special IDs
        public const uint PROT_SPECIAL_ADDR_OFFSET = 0xFFFFFFF0;    //< All Bigger or equal to this id are special
        public const uint PROT_BROADCAST_ADDR = 0xFFFFFFFF;  //< Broadcastl
        public const uint PROT_SERVER_ADDR = 0xFFFFFFFE;     //< Server addr (ConfTools, SeServer)
        public const uint PROT_CONFTOOL_ADDR = 0xFFFFFFFD;   //< Configuration tool Id
        public const uint PROT_SINGLECAST_ADDR = 0xFFFFFFFC; //< Single cast id
        public const uint PROT_WEB_SERVICE_ADDR = 0xFFFFFFFB; //< Web Service id
        public const uint PROT_INVERTER_OFFSET = 0x00800000; //< Inverter = 8M (8,388,608)
        public const uint PROT_FAN_CONTROL_OFFSET = 0x00A00000;  //< Fan controller
        public const uint PROT_DISPLAY_BOARD_OFFSET = 0x00B00000;  //< Display board (For data like freq and setting...)
        public const uint PROT_INVERTER_PWR_OFFSET = 0x00C00000;  //< Inverter_pwr = 12M (12,582,912)
    }
}
