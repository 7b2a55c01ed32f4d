/*
 * Converts AccessResponseType values to the two-digit response codes used for Biopoint and back.
 * The four pairs are fixed in the static constructor and the reverse table is inverted from them,
 * so, for example, ACTUATE_ACCESS encodes to "03" and "03" decodes to ACTUATE_ACCESS.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class BiopointAccessResponseTypeHelper
    {
        private static readonly Dictionary<AccessResponseType, string> _genericMapping = new Dictionary<AccessResponseType, string>();
        private static readonly Dictionary<string, AccessResponseType> _specificMapping;

        static BiopointAccessResponseTypeHelper()
        {
            _genericMapping.Add(AccessResponseType.CONTINUE_ACCESS, "00");
            _genericMapping.Add(AccessResponseType.CONTINUE_ACCESS_BLOCK, "01");
            _genericMapping.Add(AccessResponseType.ACTUATE_ACCESS_BLOCK, "02");
            _genericMapping.Add(AccessResponseType.ACTUATE_ACCESS, "03");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessResponseType type)
        {
            return _genericMapping[type];
        }
        public static AccessResponseType GetGenericType(string type)
        {
            // Any code outside "00" to "03" throws KeyNotFoundException; there is no fallback
            // value, unlike the Biopoint event helper.
            return _specificMapping[type];
        }
    }
}
