namespace GalroMex.AT.ConnectOne {
    //  Description:
    //      This enum represents all of the different
    //      serial baud rates supported by
    //      the iChip.
    //
    //  Restricitons:
    //      Replicated from definition file 'p2P.h'
    //
    //      Should support same number of baud rates
    //      as 'BaudRate.cs' enum
    //
    public enum SN_BaudRate { // Baud-Rate options for SerialNet Device-Serial-Interface Port
	    SN_BD_IGNORE = -1,
        SN_BD_BY_BDRD	= 0,	// boot-mode baud-rate is same as that which was used for boot-up to AT command mode
	    SN_BD_600	    = 1,	// 600 Baud
	    SN_BD_1200	    = 2,	// 1200 Baud
	    SN_BD_2400	    = 3,	// 2400 Baud
	    SN_BD_4800	    = 4,	// 4800 Baud
	    SN_BD_9600	    = 5,	// 9600 Baud
	    SN_BD_19200	    = 6,	// 19200 Baud
	    SN_BD_38400	    = 7,	// 38400 Baud
	    SN_BD_57600	    = 8,	// 57600 Baud
	    SN_BD_115200	= 9,	// 115200 Baud
	};
}
