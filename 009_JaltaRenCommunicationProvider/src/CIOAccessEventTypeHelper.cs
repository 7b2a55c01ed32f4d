/*
 * Converts between AccessEventType values and their string codes through two static tables: the
 * forward one is filled in the static constructor and the reverse one is derived from it, so both
 * lookups stay consistent.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Provider
{
    public class CIOAccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, string> _genericMapping;
        private static readonly Dictionary<string, AccessEventType> _specificMapping;

        static CIOAccessEventTypeHelper()
        {
            _genericMapping = new Dictionary<AccessEventType, string>();
            
            _genericMapping.Add(AccessEventType.AccessRequested, "10");
            _genericMapping.Add(AccessEventType.AutomaticDoorOpened, "11");

            // Inversion needs distinct codes, since ToDictionary throws on a duplicate key.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }

        public static AccessEventType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
		
    }
}
