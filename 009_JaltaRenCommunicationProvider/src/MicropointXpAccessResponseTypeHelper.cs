/*
 * Converts the shared AccessResponseType values to MicropointXp two-character codes and back. The
 * static constructor fills the forward table and then inverts it, so both directions read the same
 * pairs.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpAccessResponseTypeHelper
    {
        private static readonly Dictionary<AccessResponseType, string> _genericMapping = new Dictionary<AccessResponseType, string>();
        private static readonly Dictionary<string, AccessResponseType> _specificMapping = new Dictionary<string, AccessResponseType>();

        static MicropointXpAccessResponseTypeHelper()
        {
            _genericMapping.Add(AccessResponseType.Ok, "00");
            _genericMapping.Add(AccessResponseType.Negado, "01");
            _genericMapping.Add(AccessResponseType.PositiveConfirmation, "02");

            // The reverse table is built from the forward one, so each code must be unique. A
            // repeated code would make ToDictionary throw and stop the type from initializing.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessResponseType type)
        {
            return _genericMapping[type];
        }

        public static AccessResponseType GetGenericType(string type)
        {
            // For example, GetGenericType("01") returns Negado. A code that was not added above
            // throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
