/*
 * Two enumerations are declared here: result codes for reports on parsed pushed data, and the
 * kinds of push interface calls. Zero means success and every failure code is negative, grouped
 * into blocks by hundreds.
 */
namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// ZKAIPush Datapush analysis report result enumeration
    /// </summary>
    public enum PushResultTypes
    {
        OK = 0,
        /// <summary>
        /// Leading zeros do not make these literals octal in C#, so -010 is plain decimal -10.
        /// These values match the unpadded ones from -21 onward.
        /// </summary>
        SEND_FAIL = -001,
        NOT_RESPONSE = -002,
        MEMORY_ERROR = -003,
        EXTRACT_FAIL = -004,
        DATA_LEN_ERROR = -005,
        LEN_EXTRACT_NOT_REAL = -006,
        COMMAND_REPEATED = -007,
        CONNECTION_NOT_AUTH = -008,
        CRC_ERROR = -009,
        DATA_API_INCORRECT = -010,
        PARAM_ERROR = -011,
        EXEC_COMMAND_ERROR = -012,
        COMMAND_INCORRECT = -013,
        PASSWORD_INCORRECT = -014,
        WRITED_ERROR = -015,
        READ_ERROR = -016,
        FILE_NOT_FOUND = -017,
        MEM_FAIL = -018,
        PAR_ERROR = -019,
        LEN_DATA_RECEIVED_INCORRECT = -020,
        DEVICE_WITHOUT_INFO_PLATAFORM = -21,
        REQUIRE_UPDATE_FIRMWARE_PLATAFORM_ERROR = -22,
        REQUIRE_DOWNGRADE_FIRMWARE = -23,
        FILE_POINTER_ERROR = -24,
        FILENAME_NOT_EMFW_CFG = -25,
        /// <summary>
        /// The trailing notes on this and the next member give their meaning. The other codes are
        /// described only by their names.
        /// </summary>
        TEMPLATE_FINGERPRINT_NULL = -26, //Fingerprint template records for PIN do not exist
        FINGERPRINT_WITHOUT_PIN = -27, //Fingerprint does not contain a PIN value
        COMMAND_OPEN_DOOR_IN_HOR_NORMAL = -28,

        /// <summary>
        /// A new block starts at -100. Numbers between -28 and -100 have no member, so casting such
        /// an integer gives an enum value with no name.
        /// </summary>
        TABLE_ESTRUCT_NOT_FOUND = -100,
        TABLE_NOT_SEG = -101,
        FIELD_SUM_TABLE_ERROR = -102,
        SEQ_FIELD_TABLE_ERROR = -103,
        DATA_REALTIME_ERROR = -104,
        DATA_SEP_ERROR = -105,
        DATA_MAJOR_4MB = -106,
        ESTRUCT_DATA_ERROR = -107,
        OPC_INVALID = -108,

        LIBRABY_READ_ERROR = -201,
        INTERFACE_CALL_ERROR = -202,
        INIT_COMMUNICATION_ERROR = -203,
        INIT_UART_ERROR = -206,
        VERSION_TCPIP_FAIL = -301,

        /// <summary>
        /// Values inside this block are not contiguous; for example, -602 and -605 have no member.
        /// </summary>
        RESERVED_BY_FIRMWARE = -601,
        POINTER_INVALID = -603,
        MEMORY_ERROR_2 = -604,
        POINTER_INVALID_2 = -609,
        PARAM_SAVE_ERROR = -612,
        CANCEL_REMOTE_ALARM_ERROR = -614,
        REBOOT_REMOTE_ERROR = -615,
        OPEN_REMOTE_ERROR = -616,
        URL_FORMAT_ERROR = -618,
        FIRMWARE_PARAM_NULL_ERROR = -619,
        SERVER_DATA_INCORRECT = -620,
        FIELD_NOT_IMPLEMENTED = -621, //Field not implemented.
        LOAD_FINGERPRINT_ERROR = -628, //Load fingerprint error.
        TABLE_NAME_INCORRECT = -629, //Table name incorrect.
        EXEC_COMMAND_ERROR_2 = -630, //Execute command error
        LEN_BASE64_ERROR = -631, //File content length BASE64 decoding failure
        FILE_NAME_ERROR = -632, //File name error

        COMMAND_NOT_IMPLEMENTED = -708,
        OPTIONS_ERROR = -709,
        UPGRATE_FIRMWARE_ERROR = -720,
        LOAD_DATA_ERROR = -722,
        RESERVED_1 = -723,
        RESERVED_2 = -724,
        TIMEOUT_ERROR = -725,
        SERVER_SEND_HTTP_INVALID = -726,
        RESERVED_3 = -727,
        COUNT_DATA_INCORRECT = -728,
        RESERVED_4 = -729,
        SERVER_NOT_RESPONSED = -730,
        SERVER_DATA_ERROR = -731,
        RESERVED_5 = -732,

        /// <summary>
        /// UNDEFINED is declared last but is numerically above -801. Each name here has its own
        /// distinct value.
        /// </summary>
        FORMAT_COMMAND_INCORRECT = -801,
        UNDEFINED = -800
    }

    /// <summary>
    /// ZKAIPush.sdk Push interface enumeration
    /// </summary>
    public enum PushApiType
    {
        /// <summary>
        /// No explicit values are given, so members count up from zero: none is 0, cdata is 1, and
        /// so on to ping at 8. Reordering the members changes their numbers.
        /// </summary>
        none,
        cdata,
        getrequest,
        rtdata,
        registry,
        push,
        devicecmd,
        querydata,
        ping
    }
}
