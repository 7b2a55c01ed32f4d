/*
 * Translates PulseTypeEnum values to and from two-digit code strings using two static dictionaries
 * built once. The reverse dictionary is derived from the forward one, so the two directions always
 * match.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CIOPulseTypeHelper class
    /// <summary>
    public class CIOPulseTypeHelper
    {
        private static readonly Dictionary<PulseTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, PulseTypeEnum> _specificMapping;

        static CIOPulseTypeHelper()
        {
            _genericMapping = new Dictionary<PulseTypeEnum, string>();
            _genericMapping.Add(PulseTypeEnum.Timed, "00");
            _genericMapping.Add(PulseTypeEnum.Pulse, "01");
           
            // Swaps each pair, so "00" maps back to Timed and "01" to Pulse.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(PulseTypeEnum  type)
        {
            // Any PulseTypeEnum value not added above raises KeyNotFoundException.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static PulseTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
