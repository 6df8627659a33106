namespace ProtocolManager
{
    //////CMD command names. Each one of the parameters are word (lo and hi byte)/// 
    public enum CMD_Codes
    {
        // LOW BYTE - OPCODE 
        CM_CMD_RESET_PARAMS         =   16,
        CM_CMD_PARAM_INFO           =   19,
        CM_CMD_PARAM_NAME           =   20,
        CM_CMD_GET_PARAMS           =   21,
        CM_CMD_SAVE_PARAMS          =   25,
        CM_CMD_SMART_LOAD           =   64,
        CM_CMD_SET_PARAM            =   17,
        CM_CMD_SET_PARAM_NOSAVE     =   24,
        CM_CMD_LAYER_EDIT_PARAM     =   31,
        CM_CMD_START_UPGRADE        =   32,        
        
        CM_CMD_PARTIAL_RESET_PARAMS =   56,
        CM_CMD_PARTIAL_RESET_PARAMS2=   65,
        CM_CMD_PARTIAL_RESET_PARAMS_AS_LEVEL=   67,
        CM_CMD_PARTIAL_RESET_PARAMS_PCB_LEVEL=   68,
        CM_CMD_WRITE_RAW            =   33,
        CM_CMD_FINISH_UPGRADE       =   34,
        CM_CMD_READ_RAW             =   35,
        CM_CMD_READ_UPGRADE_SIZE    =   36,
        CM_CMD_FINISH_BL_UPGRADE    =   37,
        CM_CMD_FINISH_BL_UPGRADE2   =   49,
        CM_CMD_ERASE_ACTIVE_PROGRAM =   55,

        CM_CMD_SAVE_VOLATILE        =   284,

        // RESPONSES
        CM_CMD_RESP_PARAM_INFO      =   0x91,
        CM_CMD_RESP_PARAM_NAME      =   0x92,
        CM_CMD_RESP_GET_PARAMS      =   0x93,
        CM_CMD_RESP_READ_RAW        =   0xA0,
        CM_CMD_RESP_UPGRADE_SIZE    =   0xA1,
    }    
    
    ////ERROR CODES////
    public enum CMD_Errors { 
        CM_CMD_ERR_OK                   =   0x80, //command is ok
        CM_CMD_ERR_UNKNOWN              =   0x81, //command unknown
        CM_CMD_ERR_INVALID_ARG          =   0x82, //invalid argument
        CM_CMD_ERR_INVALID_ARG_VALUE    =   0x83, //invalid argument value
        CM_CMD_ERR_UPGRADE_START        =   0x84, //upgrade start error
        CM_CMD_ERR_UPGRADE_DATA         =   0x85, //upgrade data error (usually ready from flash when it should have not)
        CM_CMD_ERR_UPGRADE_FINISH       =   0x86, //upgrade finish error
        CM_CMD_ERR_INVALID_ARG_SIZE     =   0x87, //argument size not as expected
    
        CM_CMD_STORAGE_ERR_WRITE        =   0x90, //storage write error
        CM_CMD_STORAGE_ERR_READ         =   0x91, //storage read error
        CM_CMD_STORAGE_ERR_EMPTY        =   0x92, //something read from eeprom/flash is empty
        CM_CMD_STORAGE_ERR_INVALIDARG        =   0x93,
    
        CM_COMM_ERR_READ                =   0x00, //read error
        CM_COMM_ERR_READ_TIMEOUT        =   0x01,  //timeout in reading from uart
        CM_COMM_ERR_WRITE               =   0x02, //write error
        CM_COMM_ERR_SEND_TIMEOUT        =   0x03,  //timeout in writing from uart
        CM_COMM_ERR_BAD_SIZE            =   0x04, //read result is corrupted
        CM_COMM_Error_COUNT             =   0x05,
        
        CM_PARAM_ERR_READ               =   0xA0, //read error
        CM_PARAM_ERR_TYPE               =   0xA1, //parameter not found
        CM_PARAM_ERR_BAD_VALUE          =   0xA2, //bad input to set param
    }       
}
