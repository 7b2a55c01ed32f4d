/*
 * Converts StatusOutputTypeEnum values to two-digit code strings and back through a pair of static
 * dictionaries filled once on first use. Only the forward table is written by hand; the reverse
 * one is its inversion, so each code names exactly one value.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CIOStatusOutputTypeHelper class
    /// <summary>
    public class CIOStatusOutputTypeHelper
    {
        private static readonly Dictionary<StatusOutputTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, StatusOutputTypeEnum> _specificMapping;

        static CIOStatusOutputTypeHelper()
        {
            _genericMapping = new Dictionary<StatusOutputTypeEnum, string>();
            _genericMapping.Add(StatusOutputTypeEnum.NonFree, "00");
            _genericMapping.Add(StatusOutputTypeEnum.Free, "01");
            _genericMapping.Add(StatusOutputTypeEnum.Free_Inverted, "02");
           
            // Example: "02" maps back to Free_Inverted; a duplicate code would make this line
            // throw during type initialization.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(StatusOutputTypeEnum  type)
        {
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static StatusOutputTypeEnum GetGenericType(string type)
        {
            // Unknown strings, or codes padded differently such as "2", throw
            // KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
