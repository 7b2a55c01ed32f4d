namespace JaltaRen.Communication.Logger
{
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;

    using Common;
    using Common.Resources;

    using log4net;
    using log4net.Config;

    /// <summary>
    /// Invoke log4net methods to log messages on files.
    /// </summary>
    public static class CommunicationLogger
    {
        #region | Fields |

        /// <summary>
        /// Name of the default file logger.
        /// </summary>
        public const string DefaultFileLogger = LogConstants.DEFAULT_FILE_LOGGER;

        /// <summary>
        /// Defines whether the logger is initialized.
        /// </summary>
        private static bool _isInitialized = false;

        /// <summary>
        /// Defines the objeto to lock the execution.
        /// </summary>
        private static object _syncRoot = new object();

        #endregion

        #region | Methods |

        /// <summary>
        /// Logs the message on the data file.
        /// </summary>
        /// <param name="logName">The name of the logger.</param>
        /// <param name="logType">The type of the log message.</param>
        /// <param name="message">The text message </param>
        /// <param name="logProperties">The log message properties.</param>
        /// <param name="exception">The exception to log.</param>
        public static void Log(string logName, LogType logType, string message, object logProperties = null, System.Exception exception = null)
        {
            var log = LogManager.GetLogger(logName);

            // GetLogger is given the name as it stands, so a name with no entry in the
            // configuration still gets a logger that uses the root settings.
            if (log != null)
            {
                Log(log, logType, message, logProperties, exception);
            }
        }

        /// <summary>
        /// Logs the message using the provided ILog.
        /// </summary>
        /// <param name="log">The ILog instance to use.</param>
        /// <param name="logType">The type of the log message.</param>
        /// <param name="message">The text message </param>
        /// <param name="logProperties">The log message properties.</param>
        /// <param name="exception">The exception to log.</param>
        private static void Log(ILog log, LogType logType, string message, object logProperties, System.Exception exception)
        {
            // The level is checked before the properties are set, so reflection over logProperties
            // is skipped for disabled levels.
            if (CheckLog(log, logType))
            {
                SetProperties(logProperties);

                switch (logType)
                {
                    case LogType.Debug:
                        log.Debug(message, exception);
                        break;
                    case LogType.Info:
                        log.Info(message, exception);
                        break;
                    case LogType.Warning:
                        log.Warn(message, exception);
                        break;
                    case LogType.Error:
                        log.Error(message, exception);
                        break;
                    case LogType.Fatal:
                        log.Fatal(message, exception);
                        break;
                    // Values outside the five defined levels are ignored quietly; CheckLog already
                    // returns false for them, so this branch is never reached.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Checks whether the informed log type is enabled in the provided ILog.
        /// </summary>
        /// <param name="log">The ILog instance to use.</param>
        /// <param name="logType">The log type.</param>
        /// <returns>Whether the informed log type is enabled in the provided ILog.</returns>
        private static bool CheckLog(ILog log, LogType logType)
        {
            switch (logType)
            {
                case LogType.Debug:
                    return log.IsDebugEnabled;
                case LogType.Info:
                    return log.IsInfoEnabled;
                case LogType.Warning:
                    return log.IsWarnEnabled;
                case LogType.Error:
                    return log.IsErrorEnabled;
                case LogType.Fatal:
                    return log.IsFatalEnabled;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the log message thread context properties.
        /// *OBS: Ensure that logProperties attributes name and log4Net properties name
        /// are the same (i.e: MachingID)
        /// </summary>
        /// <param name="logProperties">The log message properties.</param>
        private static void SetProperties(object logProperties)
        {
            if (logProperties != null)
            {
                // Each public instance property becomes a context property under the same name,
                // which is why the names must match the ones the log4net layout expects; null
                // values are skipped.
                foreach (PropertyInfo propInfo in logProperties.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Gets the atribute value
                    var value = propInfo.GetValue(logProperties, null);

                    // Sets the LOG4NET property with the same name of the attribute
                    if (value != null)
                    {
                        // Values are stored on the calling thread's context and are not cleared
                        // afterwards, so they stay on that thread and also appear on later
                        // messages it writes, unless they are overwritten.
                        log4net.ThreadContext.Properties[propInfo.Name] = value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the system culture.
        /// </summary>
        private static void SetCulture()
        {
            CultureInfo info = new CultureInfo(ConfigHelper.Culture, false);
            Thread.CurrentThread.CurrentCulture = info;
            Thread.CurrentThread.CurrentUICulture = info;
        }

        /// <summary>
        /// Initialize logs
        /// </summary>
        /// <param name="fileName">Log file name</param>
        public static void Initialize(string fileName)
        {
            // FileName is set on every call, even after initialization, so a later call changes
            // the global property that configured appenders may read for their file name.
            log4net.GlobalContext.Properties["FileName"] = fileName;

            // Double-checked locking so that concurrent callers configure log4net and write the
            // startup message only once; the second check inside the lock stops a caller that
            // waited from repeating the work.
            if (!_isInitialized)
            {
                lock (_syncRoot)
                {
                    if (!_isInitialized)
                    {
                        // Loads log4net settings from the application's configuration file and
                        // keeps watching it, so edits to logger levels or appenders take effect
                        // without a restart.
                        XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(System.AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE").ToString()));
                        _isInitialized = true;
                        // The culture is applied only to the thread that wins initialization, so
                        // other threads keep their own culture.
                        SetCulture();

                        string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        string messageStarting = string.Format(JaltaRenCommunicationStrings.MSG_SERVICE_VERSION_MSG, version);
                        // The startup message goes to both the default file logger and the network
                        // trace logger, so each output starts with the service version.
                        Log(LogConstants.DEFAULT_FILE_LOGGER, LogType.Info, messageStarting, null, null);
                        Log(LogConstants.NETWORK_TRACE_LOGGER, LogType.Info, messageStarting, null, null);
                    }
                }
            }
        }

        #endregion
    }
}
