/*
 * Maps AccessResponseType values to two-digit code strings and back through a pair of static
 * dictionaries filled once on first use. The reverse table is derived from the forward one, so
 * each of the four codes names exactly one value.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.Communication.Common.EnumType;
    /// <summary>
    /// CM3AccessResponseTypeHelper class
    /// <summary>
    public class CM3AccessResponseTypeHelper
    {
        private static readonly Dictionary<AccessResponseType, string> _genericMapping;
        private static readonly Dictionary<string, AccessResponseType> _specificMapping;

        static CM3AccessResponseTypeHelper()
        {
            _genericMapping = new Dictionary<AccessResponseType, string>();
            _genericMapping.Add(AccessResponseType.Close, "00");
            _genericMapping.Add(AccessResponseType.Open, "01");
            _genericMapping.Add(AccessResponseType.OpenWithSequence, "02");
            _genericMapping.Add(AccessResponseType.Snapshot, "03");
            
            // Must come after every Add; a duplicate code would make ToDictionary throw and the
            // type fail to initialize.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }


        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(AccessResponseType type)
        {
            // Example: OpenWithSequence yields "02"; an unmapped value throws
            // KeyNotFoundException.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static AccessResponseType GetGenericType(string type)
        {
            // Unlike CM3AccessEventTypeHelper, an unknown code is not caught here and throws
            // KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
