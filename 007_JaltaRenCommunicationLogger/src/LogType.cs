namespace JaltaRen.Communication.Logger
{
    /// <summary>
    /// Defines the log type levels
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Debug Log
        /// </summary>
        Debug = 0,

        /// <summary>
        /// General information Log
        /// </summary>
        Info = 1,

        /// <summary>
        /// Warning Log
        /// </summary>
        Warning = 2,

        /// <summary>
        /// Error Log
        /// </summary>
        Error = 3,

        /// <summary>
        /// Fatal Error Log
        /// </summary>
        Fatal = 4,

        // Other names the callers use for the levels above
        TR = Debug,
        TRACE = Debug,
        Information = Info,
        INFORMATION = Info,
        ERROR = Error,
        Exception = Error,
    }
}
