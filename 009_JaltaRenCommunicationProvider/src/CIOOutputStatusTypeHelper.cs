using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Class that support mapping of output status types from and to provider types
    /// </summary>
    public class CIOOutputStatusTypeHelper
    {
        /// <summary>
        /// Each status needs its own code; the reverse table is derived from these pairs and throws
        /// on a repeated code.
        /// </summary>
        private static readonly Dictionary<OutputDigitalStatusTypeEnum, string> _genericMapping = new Dictionary<OutputDigitalStatusTypeEnum, string> {
            {OutputDigitalStatusTypeEnum.Throbbing, "02"},
            {OutputDigitalStatusTypeEnum.Off, "04"},
            {OutputDigitalStatusTypeEnum.On, "05"},
        };

        /// <summary>
        /// Derived from the forward table, so both directions stay in step.
        /// </summary>
        private static readonly Dictionary<string, OutputDigitalStatusTypeEnum> _specificMapping = 
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);


        /// <summary>
        /// Method that return the specific/provider type for the given generic type
        /// </summary>
        public static string GetSpecificType(OutputDigitalStatusTypeEnum type)
        {
            // Throws KeyNotFoundException for a status without a code.
            return _genericMapping[type];
        }

        /// <summary>
        /// Method that return the generic type for the given specific/provider type
        /// </summary>
        public static OutputDigitalStatusTypeEnum GetGenericType(string type)
        {
            // Codes other than "02", "04" and "05" throw KeyNotFoundException; null throws
            // ArgumentNullException.
            return _specificMapping[type];
        }
    }
}
