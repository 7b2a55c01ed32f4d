/*
 * Translates access event types to the two-character codes "00" through "03" and back. One
 * hand-written table and its inverse are both built once by the static constructor.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class CopAccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, string> _genericMapping;
        private static readonly Dictionary<string, AccessEventType> _specificMapping;

        static CopAccessEventTypeHelper()
        {
            _genericMapping = new Dictionary<AccessEventType, string>();

            _genericMapping.Add(AccessEventType.EventAlarmDoor, "00");
            _genericMapping.Add(AccessEventType.EventAccessGranted, "01");
            _genericMapping.Add(AccessEventType.EventAccessRefused, "02");
            _genericMapping.Add(AccessEventType.EventAlarmRIM, "03");

            // This inverts the table after all four entries are added, so each code maps back to
            // its event. A repeated code would make ToDictionary throw when the type is first
            // used.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }

        public static AccessEventType GetGenericType(string type)
        {
            // A code outside the four listed throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
