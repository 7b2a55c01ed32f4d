using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Class that support mapping of output types from and to provider types
    /// </summary>
    public class CIOOutputTypeHelper
    {
        /// <summary>
        /// Codes must stay distinct; the reverse table is derived from these pairs and throws on a
        /// repeat.
        /// </summary>
        private static readonly Dictionary<OutputTypeEnum, string> _genericMapping = new Dictionary<OutputTypeEnum, string> {
            {OutputTypeEnum.Physical, "00"},
            {OutputTypeEnum.Virtual, "01"},
            {OutputTypeEnum.Idle, "02"},
            {OutputTypeEnum.Master, "03"},
        };

        /// <summary>
        /// Derived from the forward table, so both directions stay in step.
        /// </summary>
        private static readonly Dictionary<string, OutputTypeEnum> _specificMapping = 
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);


        /// <summary>
        /// Method that return the specific/provider type for the given generic type
        /// </summary>
        public static string GetSpecificType(OutputTypeEnum type)
        {
            // Throws KeyNotFoundException for an output type without a code.
            return _genericMapping[type];
        }

        /// <summary>
        /// Method that return the generic type for the given specific/provider type
        /// </summary>
        public static OutputTypeEnum GetGenericType(string type)
        {
            // Codes outside "00" to "03" throw KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
