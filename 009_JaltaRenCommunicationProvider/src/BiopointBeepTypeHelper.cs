/*
 * Converts BeepType values to the two-digit beep codes used for Biopoint and back. It uses a fixed
 * forward table built in the static constructor and a reverse table inverted from it. Six codes,
 * "00" through "05", are known.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class BiopointBeepTypeHelper
    {
        private static readonly Dictionary<BeepType, string> _genericMapping = new Dictionary<BeepType, string>();
        private static readonly Dictionary<string, BeepType> _specificMapping;

        static BiopointBeepTypeHelper()
        {
            _genericMapping.Add(BeepType.OFF, "00");
            _genericMapping.Add(BeepType.CONTRACT_FAIL, "01");
            _genericMapping.Add(BeepType.CONTRACT_SUCCESS, "02");
            _genericMapping.Add(BeepType.SUPERVISION_ERROR, "03");
            _genericMapping.Add(BeepType.REQUEST_GENERIC, "04");
            _genericMapping.Add(BeepType.REQUEST_DENY, "05");
            
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(BeepType type)
        {
            return _genericMapping[type];
        }
        public static BeepType GetGenericType(string type)
        {
            // Decoding is strict: an unknown code throws KeyNotFoundException, and a null code
            // throws ArgumentNullException.
            return _specificMapping[type];
        }
    }
}
