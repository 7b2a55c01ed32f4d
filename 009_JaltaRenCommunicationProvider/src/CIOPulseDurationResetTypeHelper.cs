/*
 * Maps PulseDurationResetTypeEnum values to two-digit code strings and back with a pair of static
 * dictionaries, set up once in the static constructor. Only DI and Relay have codes, and both
 * lookups throw on any other input.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CIOPulseDurationResetTypeHelper class
    /// <summary>
    public class CIOPulseDurationResetTypeHelper
    {
        private static readonly Dictionary<PulseDurationResetTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, PulseDurationResetTypeEnum> _specificMapping;

        static CIOPulseDurationResetTypeHelper()
        {
            _genericMapping = new Dictionary<PulseDurationResetTypeEnum, string>();
            _genericMapping.Add(PulseDurationResetTypeEnum.DI, "00");
            _genericMapping.Add(PulseDurationResetTypeEnum.Relay, "01");

            // Must run after the Adds; codes must stay unique or ToDictionary throws and the type
            // cannot initialize.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(PulseDurationResetTypeEnum  type)
        {
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static PulseDurationResetTypeEnum GetGenericType(string type)
        {
            // Example: "01" yields Relay, while "02" throws KeyNotFoundException and null throws
            // ArgumentNullException.
            return _specificMapping[type];
        }
    }
}
