/*
 * Defines numbered event and error codes in consecutive groups, and a table that turns a code into
 * a short display name. Each group has FIRST and LAST aliases sharing the values of its end
 * members, so one number can carry several enum names. GetEventName indexes the name table
 * directly with the code, which works because the table lists one string per code from 0 to 97 in
 * code order. A separate enum gives event levels with and without logging.
 */
using System;

namespace JupiterGeneral
{
    public class EventAndErros
    {
        /// <summary>
        /// The values pair up: value / 2 gives the level (0 event, 1 warning, 2 error) and an odd
        /// value marks the variant without logging, e.g. WARNING_NO_LOG = 3 is level 1 and odd.
        /// </summary>
        public enum EEventType
        {
            EVENT_LOG = 0,
            EVENT_NO_LOG = 1,
            WARNING_LOG = 2,
            WARNING_NO_LOG = 3,
            ERROR_LOG = 4,
            ERROR_NO_LOG = 5
        };

        //________________________________________
        // Enum Event/Error Index
        //________________________________________
        public enum EInvSysEventAndErrors
        {
            // System Events
            INVMNGR_NO_EVENT = 0,
            /// <summary>
            /// FIRST and LAST aliases bound each group inclusively and equal its first and last
            /// members; the event group here is 0 to 15, including five reserved slots.
            /// </summary>
            INVMNGR_FIRST_EVENT = 0,
            INVMNGR_WAKEUP_INVCODE = 1,
            INVMNGR_USER_TURN_OFF_INVCODE = 2,
            INVMNGR_NIGHT_MODE_INVCODE = 3,
            INVMNGR_SYSTEM_RESET_INVCODE = 4,
            INVMNGR_TEST_MODE_INVCODE = 5,
            INVMNGR_RELAY_STATUS = 6,
            INVMNGR_COUNTRY_SELECTED = 7,
            INVMNGR_SWITCH = 8,
            INVMNGR_EXTERNAL_RESET = 9,    /* ISR_ERR_EXTERNAL_RESET */
            INVMNGR_STEP_OUT_NIGHT_MODE = 10,
            INVMNGR_RESERVED_2 = 11,
            INVMNGR_RESERVED_3 = 12,
            INVMNGR_RESERVED_4 = 13,
            INVMNGR_RESERVED_5 = 14,
            INVMNGR_RESERVED_6 = 15,
            /// <summary>
            /// LAST_EVENT shares 15 with INVMNGR_RESERVED_6, so GetEventName(INVMNGR_LAST_EVENT)
            /// returns "RsrvdEvent 6".
            /// </summary>
            INVMNGR_LAST_EVENT = 15,

            // System Error
            INVMNGR_ERROR_COMMUNICATION_INVCODE = 16,
            /// <summary>
            /// The manager error group runs 16 to 24 right after the event group, and the groups
            /// continue without gaps, so every code from 0 to 97 falls in exactly one group.
            /// </summary>
            INVMNGR_FIRST_ERROR_INVCODE = 16,
            INVMNGR_ERROR_UNEXPECTED_MODE_INVCODE = 17,
            INVMNGR_ERROR_SUPERVISE_INVCODE = 18,
            INVMNGR_ERROR_VIN_DECREASE_TIMEOUT_INVCODE = 19,
            INVMNGR_ERROR_NO_ERROR_CODE_INVCODE = 20,
            INVMNGR_ERROR_SYNC_TIMEOUT = 21,
            INVMNGR_ERROR_RESERVED_2 = 22,
            INVMNGR_ERROR_RESERVED_3 = 23,
            INVMNGR_ERROR_RESERVED_4 = 24,
            /// <summary>
            /// INVMNGR_LAST_ERROR shares 24 with INVMNGR_ERROR_RESERVED_4, the last of three
            /// reserved manager errors.
            /// </summary>
            INVMNGR_LAST_ERROR = 24,

            // GMR Event/Error
            GRM_ERROR_VOUT_MAX1_L1 = 25,
            /// <summary>
            /// Grid monitoring errors run 25 to 56; per-line members go L1, L2, L3 for each limit,
            /// e.g. VOUT_MAX1 is 25, 26, 27.
            /// </summary>
            GRM_ERROR_FIRST = 25,
            GRM_ERROR_VOUT_MAX1_L2 = 26,
            GRM_ERROR_VOUT_MAX1_L3 = 27,
            GRM_ERROR_VOUT_MIN1_L1 = 28,
            GRM_ERROR_VOUT_MIN1_L2 = 29,
            GRM_ERROR_VOUT_MIN1_L3 = 30,
            GRM_ERROR_VOUT_MAX2_L1 = 31,
            GRM_ERROR_VOUT_MAX2_L2 = 32,
            GRM_ERROR_VOUT_MAX2_L3 = 33,
            GRM_ERROR_VOUT_MIN2_L1 = 34,
            GRM_ERROR_VOUT_MIN2_L2 = 35,
            GRM_ERROR_VOUT_MIN2_L3 = 36,
            GRM_ERROR_VLINE_MAX = 37,
            GRM_ERROR_VLINE_MIN = 38,
            GRM_ERROR_I_ACDC_L1 = 39,
            /// <summary>
            /// This reserved code sits between I_ACDC_L1 at 39 and I_ACDC_L2 at 41, so the three
            /// I_ACDC codes are not consecutive; its table name is "Unknown".
            /// </summary>
            GRM_ERROR_RESERVED_UNKNOWN = 40,
            GRM_ERROR_I_ACDC_L2 = 41,
            GRM_ERROR_I_ACDC_L3 = 42,
            GRM_ERROR_I_RCD1 = 43,
            GRM_ERROR_I_RCD2 = 44,
            GRM_ERROR_SYNC = 45,
            GRM_ERROR_FOUT_MAX_L1 = 46,
            GRM_ERROR_FOUT_MAX_L2 = 47,
            GRM_ERROR_FOUT_MAX_L3 = 48,
            GRM_ERROR_FOUT_MIN_L1 = 49,
            GRM_ERROR_FOUT_MIN_L2 = 50,
            GRM_ERROR_FOUT_MIN_L3 = 51,
            GRM_ERROR_V_PLUSE_MAX = 52,
            GRM_ERROR_V_MINUS_MAX = 53,
            GRM_ERROR_ISLANDING = 54,
            GRM_ERROR_RESERVED_4 = 55,
            GRM_ERROR_RESERVED_5 = 56,
            /// <summary>
            /// GRM_ERROR_LAST shares 56 with GRM_ERROR_RESERVED_5; the group ends with the two
            /// reserved codes 55 and 56.
            /// </summary>
            GRM_ERROR_LAST = 56,

            // INVPWR Event/Error
            INVPWR_ERROR_OPER_A_TZ_RCD = 57,
            /// <summary>
            /// Power stage errors form three groups: operation A 57 to 71, operation B 72 to 86 and
            /// initialization 87 to 97.
            /// </summary>
            INVPWR_OPERATION_A_FIRST_ERROR = 57,
            INVPWR_ERROR_OPER_A_TZ_L1 = 58,
            INVPWR_ERROR_OPER_A_TZ_L2 = 59,
            INVPWR_ERROR_OPER_A_TZ_L3 = 60,
            INVPWR_ERROR_OPER_A_TZ_ITO = 61,
            INVPWR_ERROR_OPER_A_TZ_MISC = 62,
            INVPWR_ERROR_OPER_A_I_AC_L1_MAX = 63,
            INVPWR_ERROR_OPER_A_I_AC_L2_MAX = 64,
            INVPWR_ERROR_OPER_A_I_AC_L3_MAX = 65,
            INVPWR_ERROR_OPER_A_V_SRG_L1_MAX = 66,
            INVPWR_ERROR_OPER_A_V_SRG_L2_MAX = 67,
            INVPWR_ERROR_OPER_A_V_SRG_L3_MAX = 68,
            /// <summary>
            /// Its table name "Vdc Pluse Max" is the same as that of GRM_ERROR_V_PLUSE_MAX at 52,
            /// and the minus pair at 53 and 70 also share a name, so a name does not identify one
            /// code.
            /// </summary>
            INVPWR_ERROR_OPER_A_V_DC_PLUSE_MAX = 69,
            INVPWR_ERROR_OPER_A_V_DC_MINUS_MAX = 70,
            INVPWR_ERROR_OPER_A_HEATSINK_OVERTEMP = 71,
            INVPWR_OPERATION_A_LAST_ERROR = 71,
            INVPWR_ERROR_OPER_B_HEATSINK_UNDERTEMP = 72,
            INVPWR_OPERATION_B_FIRST_ERROR = 72,
            INVPWR_ERROR_OPER_B_V_REF = 73,
            INVPWR_ERROR_OPER_B_WD_RESET = 74,
            INVPWR_ERROR_OPER_B_ISR_TIMING_1 = 75,
            INVPWR_ERROR_OPER_B_ISR_TIMING_2 = 76,
            INVPWR_ERROR_OPER_B_WR_STATE_REF = 77,
            INVPWR_ERROR_OPER_B_WR_STATE_STATE = 78,
            INVPWR_ERROR_OPER_B_MAIN_STATE_REF = 79,
            INVPWR_ERROR_OPER_B_MAIN_STATE_STATE = 80,
            INVPWR_ERROR_OPER_B_INSUFFICIENT_VC = 81,
            /// <summary>
            /// RESERVED_0 at 82 and RESERVED_1 at 84 sit between real codes and appear in the table
            /// as "RsrvdJPOperB2" and "RsrvdJPOperB1", in that order.
            /// </summary>
            INVPWR_ERROR_OPER_B_RESERVED_0 = 82,
            INVPWR_ERROR_OPER_B_DC_CHARGED = 83,
            INVPWR_ERROR_OPER_B_RESERVED_1 = 84,
            INVPWR_ERROR_OPER_B_GRID_MONITORING = 85,
            INVPWR_ERROR_OPER_B_INITIALIZATOIN = 86,
            /// <summary>
            /// OPERATION_B_LAST_ERROR is 86, the INITIALIZATOIN member, which the table names
            /// "INIT".
            /// </summary>
            INVPWR_OPERATION_B_LAST_ERROR = 86,

            INVPWR_ERROR_INIT_TEMP_SENS = 87,
            INVPWR_INITIALIZATION_FIRST_ERROR = 87,
            INVPWR_ERROR_INIT_ISOL = 88,
            INVPWR_ERROR_INIT_RELAY_TEST = 89,
            INVPWR_ERROR_INIT_OFS_GAIN = 90,
            INVPWR_ERROR_INIT_RCD_TEST = 91,
            INVPWR_ERROR_INIT_SWITCH = 92,
            INVPWR_ERROR_INIT_TEST_ISO_TEST = 93,
            INVPWR_ERROR_INIT_RESERVED_1 = 94,
            INVPWR_ERROR_INIT_RESERVED_2 = 95,
            INVPWR_ERROR_INIT_RESERVED_3 = 96,
            INVPWR_ERROR_INIT_RESERVED_4 = 97,
            /// <summary>
            /// The initialization group ends with four reserved codes, 94 to 97, and its LAST alias
            /// 97 is the highest real code.
            /// </summary>
            INVPWR_INITIALIZATION_LAST_ERROR = 97,

            // the whole power stage block, whose faults either processor may report
            INVPWR_FAULT_POST_START_UP_OV_ERROR = INVPWR_OPERATION_A_FIRST_ERROR,
            /// <summary>
            /// Both aliases reuse existing numbers: POST_START_UP_OV_ERROR is 57 and
            /// SOFTWARE_INCOMPATIBILITY is 97, so GetEventName returns "TZ RCD" and "RsrvdInit4"
            /// for them, and Enum.ToString on a shared value may show any of its names.
            /// </summary>
            INVPWR_FAULT_SOFTWARE_INCOMPATIBILITY = INVPWR_INITIALIZATION_LAST_ERROR,

            /// <summary>
            /// One past the highest code and equal to the name table's length, so it serves as a
            /// count or loop bound but is not a valid code for GetEventName.
            /// </summary>
            SYS_EVENTS_AND_ERRORS_NUMBER = 98
        };

        //----------------------------------------
        //    Event and Errors Numbers
        //----------------------------------------
        string[] InvSysEventAndErrorsNames = new string[]
        {
            "No Event",  					/* INVMNGR_NO_EVENT */
            "Wakeup",
            "User Turn off",
            "Night Mode",				/* INVMNGR_NIGHT_MODE_INVCODE */
            "System Reset", 		/* INVMNGR_SYSTEM_RESET_INVCODE */
            "Test Mode",
            "Relay", 						/* INVMNGR_RELAY_STATUS */
            "Country Slected",	/* INVMNGR_COUNTRY_SELECTED */
            "Switched", 				/* INVMNGR_SWITCH */
            "External Reset",		/* INVMNGR_EXTERNAL_RESET */
            "Step Out Night Mode",				/* INVMNGR_STEP_OUT_NIGHT_MODE */
            "RsrvdEvent 2",
            "RsrvdEvent 3",
            "RsrvdEvent 4",
            "RsrvdEvent 5",
            "RsrvdEvent 6",
            "Communication",		/* INVMNGR_ERROR_COMMUNICATION_INVCODE */
            "Unexpected Mode",	/* INVMNGR_ERROR_UNEXPECTED_MODE_INVCODE */
            "Supervise", 			/* INVMNGR_ERROR_SUPERVISE_INVCODE */
            "Vin Decrease Timeout", 		/* INVMNGR_ERROR_VIN_DECREASE_TIMEOUT_INVCODE */
            "InvPwr Err- No Code", 			/* INVMNGR_ERROR_NO_ERROR_CODE_INVCODE */
            "Sync Timeout",			/* INVMNGR_ERROR_SYNC_TIMEOUT */
            "RsrvdMngrErr 2",
            "RsrvdMngrErr 3",
            "RsrvdMngrErr 4",
            "V-L1 Max1",					/* GRM_ERROR_VOUT_MAX1_L1 */
            "V-L2 Max1",					/* GRM_ERROR_VOUT_MAX1_L2 */
            "V-L3 Max1",					/* GRM_ERROR_VOUT_MAX1_L3 */
            "V-L1 Min1",					/* GRM_ERROR_VOUT_MIN1_L1 */
            "V-L2 Min1",					/* GRM_ERROR_VOUT_MIN1_L2 */
            "V-L3 Min1",					/* GRM_ERROR_VOUT_MIN1_L3 */
            "V-L1 Max2",					/* GRM_ERROR_VOUT_MAX2_L1 */
            "V-L2 Max2",					/* GRM_ERROR_VOUT_MAX2_L2 */
            "V-L3 Max2",					/* GRM_ERROR_VOUT_MAX2_L3 */
            "V-L1 Min2",					/* GRM_ERROR_VOUT_MIN2_L1 */
            "V-L2 Min2",					/* GRM_ERROR_VOUT_MIN2_L2 */
            "V-L3 Min2",					/* GRM_ERROR_VOUT_MIN2_L3 */
            "V-Line Max",					/* GRM_ERROR_VLINE_MAX */
            "V-Line Min",					/* GRM_ERROR_VLINE_MIN */
            "I-ACDC L1",					/* GRM_ERROR_I_ACDC_L1 */
            "Unknown",     /* GRM_ERROR_RESERVED_UNKNOWN */
            "I-ACDC L2",					/* GRM_ERROR_I_ACDC_L2 */
            "I-ACDC L3",					/* GRM_ERROR_I_ACDC_L3 */
            "I-RCD 1",						/* GRM_ERROR_I_RCD1 */
            "I-RCD 2",						/* GRM_ERROR_I_RCD2 */
            "GRM Sync",						/* GRM_ERROR_SYNC */
            "F-L1 Max",						/* GRM_ERROR_FOUT_MAX_L1 */
            "F-L2 Max",						/* GRM_ERROR_FOUT_MAX_L2 */
            "F-L3 Max",						/* GRM_ERROR_FOUT_MAX_L3 */
            "F-L1 Min",						/* GRM_ERROR_FOUT_MIN_L1 */
            "F-L2 Min",						/* GRM_ERROR_FOUT_MIN_L2 */
            "F-L3 Min",						/* GRM_ERROR_FOUT_MIN_L3 */
            "Vdc Pluse Max",				/* GRM_ERROR_V_PLUSE_MAX */
            "Vdc Minus Max",				/* GRM_ERROR_V_MINUS_MAX */
            "Islanding",					/* GRM_ERROR_ISLANDING */
            "RsrvdGrmError 4",
            "RsrvdGrmError 5",
            "TZ RCD",				/* INVPWR_ERROR_OPER_A_TZ_RCD */
            "TZ L1",				/* INVPWR_ERROR_OPER_A_TZ_L1 */
            "TZ L2",				/* INVPWR_ERROR_OPER_A_TZ_L2 */
            "TZ L3",				/* INVPWR_ERROR_OPER_A_TZ_L3 */
            "TZ ITO",				/* INVPWR_ERROR_OPER_A_TZ_ITO */
            "TZ Misc",				/* INVPWR_ERROR_OPER_A_TZ_MISC */
            "Iac L1 Max",			/* INVPWR_ERROR_OPER_A_I_AC_L1_MAX */
            "Iac L2 Max",			/* INVPWR_ERROR_OPER_A_I_AC_L2_MAX */
            "Iac L3 Max",			/* INVPWR_ERROR_OPER_A_I_AC_L3_MAX */
            "Vsrg L1 Max",		/* INVPWR_ERROR_OPER_A_V_SRG_L1_MAX */
            "Vsrg L2 Max",		/* INVPWR_ERROR_OPER_A_V_SRG_L2_MAX */
            "Vsrg L3 Max",		/* INVPWR_ERROR_OPER_A_V_SRG_L3_MAX */
            "Vdc Pluse Max",	/* INVPWR_ERROR_OPER_A_V_DC_PLUSE_MAX */
            "Vdc Minus Max",	/* INVPWR_ERROR_OPER_A_V_DC_MINUS_MAX */
            "Overtemp",			/* INVPWR_ERROR_OPER_A_HEATSINK_OVERTEMP */
            "Undertemp",		/* INVPWR_ERROR_OPER_B_HEATSINK_UNDERTEMP */
            "Vref",					/* INVPWR_ERROR_OPER_B_V_REF */
            "WD Reset",			/* INVPWR_ERROR_OPER_B_WD_RESET */
            "ISR Timing 1",	/* INVPWR_ERROR_OPER_B_ISR_TIMING_1 */
            "ISR Timing 2",	/* INVPWR_ERROR_OPER_B_ISR_TIMING_2 */
            "WR State Ref",	/* INVPWR_ERROR_OPER_B_WR_STATE_REF */
            "WR State State",	/* INVPWR_ERROR_OPER_B_WR_STATE_STATE */
            "Main State Ref",	/* INVPWR_ERROR_OPER_B_MAIN_STATE_REF */
            "Main State State",	/* INVPWR_ERROR_OPER_B_MAIN_STATE_STATE */
            "Insufficient Vc",	/* INVPWR_ERROR_OPER_B_INSUFFICIENT_VC */
            "RsrvdJPOperB2",
            "DC Charged",		/* INVPWR_ERROR_OPER_B_DC_CHARGED */
            "RsrvdJPOperB1",
            "GRM",					/* INVPWR_ERROR_OPER_B_GRID_MONITORING */
            "INIT",					/* INVPWR_ERROR_OPER_B_INITIALIZATOIN */
            "Temp Sensor",	/* INVPWR_ERROR_INIT_TEMP_SENS */
            "Isolation",		/* INVPWR_ERROR_INIT_ISOL */
            "Relay Test",		/* INVPWR_ERROR_INIT_RELAY_TEST */
            "Ofset Gain",		/* INVPWR_ERROR_INIT_OFS_GAIN */
            "RCD Test", 		/* INVPWR_ERROR_INIT_RCD_TEST */
            "Switch",				/* INVPWR_ERROR_INIT_SWITCH */
            "Test Iso Test",	/* INVPWR_ERROR_INIT_TEST_ISO_TEST */
            "RsrvdInit1",
            "RsrvdInit2",
            "RsrvdInit3",
            "RsrvdInit4"
        };

        /// <summary>
        /// Looks up by position with no range check: the table holds 98 strings, so codes 0 to 97
        /// return a name, e.g. 45 gives "GRM Sync", while SYS_EVENTS_AND_ERRORS_NUMBER or any cast
        /// value outside that range throws IndexOutOfRangeException. The table is an instance
        /// field, so a call needs an EventAndErros object.
        /// </summary>
        public string GetEventName(EInvSysEventAndErrors Event)
        {
            return InvSysEventAndErrorsNames[(int)Event];
        }
    }
}//namespace JupiterGeneral
