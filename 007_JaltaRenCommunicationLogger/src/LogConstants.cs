namespace JaltaRen.Communication.Logger
{
    /// <summary>
    /// Contains a set of constants used for file and database loggers
    /// </summary>
    public class LogConstants
    {
        #region | Contants |

        /// <summary>
        /// Name of the network trace logger.
        /// </summary>
        public const string NETWORK_TRACE_LOGGER = "NetworkTraceLogger";

        /// <summary>
        /// Name of the File Logger module.
        /// </summary>
        public const string DEFAULT_FILE_LOGGER = "DefaultFileLogger";

        /// <summary>
        /// Name of the File Logger to Log Connections.
        /// </summary>
        public const string CONNECTION_INTERNET_STATUS = "ConnectionInternetStatusFileLogger";

        /// <summary>
        /// Name of the software log type.
        /// </summary>
        public const string SOFTWARE = "Software";

        /// <summary>
        /// Name of the hardware log type.
        /// </summary>
        public const string HARDWARE = "Hardware";

        #endregion
    }
}
