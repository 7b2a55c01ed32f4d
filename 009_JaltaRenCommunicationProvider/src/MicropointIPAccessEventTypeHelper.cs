/*
 * Converts AccessEventType values to the single-digit event codes used for MicropointIP and back.
 * The reverse table holds one more entry than the forward one, so decoding accepts four codes
 * while encoding produces only three.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPAccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, string> _genericMapping = new Dictionary<AccessEventType, string>();
        private static readonly Dictionary<string, AccessEventType> _specificMapping;

        static MicropointIPAccessEventTypeHelper()
        {
            // The same enum value encodes differently per protocol:
            // ACCESS_GRANTED_RESTRICTED_TO_DATE is "0" here but "01" in
            // BiopointAccessEventTypeHelper.
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED_TO_DATE, "0");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED, "1");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_2, "2");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
            // Code 3 reads as ACCESS_DENIED_2 too; a type maps back to one code only, so it is
            // added to the reverse lookup alone.
            _specificMapping.Add("3", AccessEventType.ACCESS_DENIED_2);
        }

        public static string GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }
        public static AccessEventType GetGenericType(string type)
        {
            // Unlike the Biopoint event helper, an unknown code throws KeyNotFoundException
            // instead of returning NONE.
            return _specificMapping[type];
        }
    }
}
