using System.Configuration;

namespace JaltaRen.Communication.Common
{
    /// <summary>
    /// Settings read from the application's configuration file.
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// Culture name from the "Culture" app setting; pt-BR when the setting is missing.
        /// </summary>
        public static string Culture
        {
            get { return ConfigurationManager.AppSettings["Culture"] ?? "pt-BR"; }
        }
    }
}
