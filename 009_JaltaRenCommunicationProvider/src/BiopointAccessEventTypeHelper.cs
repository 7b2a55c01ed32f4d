/*
 * Converts AccessEventType values to and from the two-digit event codes used for Biopoint. A
 * static constructor builds the forward table once and inverts it into the reverse table, so the
 * two always agree. Decoding is lenient: an unrecognised code yields AccessEventType.NONE instead
 * of an exception. Encoding still throws for a value that has no code.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class BiopointAccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, string> _genericMapping = new Dictionary<AccessEventType, string>();
        private static readonly Dictionary<string, AccessEventType> _specificMapping;

        static BiopointAccessEventTypeHelper()
        {
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED_TO_DATE_NO_PASSBACK, "00");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED_TO_DATE, "01");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED_NO_PASSBACK, "02");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED, "03");

            _genericMapping.Add(AccessEventType.ACCESS_DENIED_INVALID_DATE_RESTRICTED_NO_PASSBACK, "04");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_INVALID_DATE_RESTRICTED, "05");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_INVALID_DATE_NO_PASSBACK, "06");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_INVALID_DATE, "07");

            _genericMapping.Add(AccessEventType.ACCESS_DENIED_RESTRICTED_NO_PASSBACK, "08");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_RESTRICTED, "09");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_NO_PASSBACK, "10");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_UNKNOWN_ID, "11");

            // No entry exists for "12" or "19", so decoding either one gives NONE through the
            // catch in GetGenericType.
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_SENSOR_FUNCTION_ERROR, "13");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_ID_TYPE_NOT_AUTHORIZED_READER, "14");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_SHUNT, "15");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_SUPERVISOR_OPEN_NO_PASSBACK, "16");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_SUPERVISOR_OPEN, "17");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_SUPERVISOR_OPEN_RESTRICTED_NO_PASSBACK, "18");

            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED_INSIDE_NO_PASSBACK, "20");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_RESTRICTED_INSIDE, "21");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_INSIDE_NO_PASSBACK, "22");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_INSIDE, "23");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_ROUND_TRIP_AREA_NO_PASSBACK, "24");
            _genericMapping.Add(AccessEventType.ACCESS_GRANTED_ROUND_TRIP_AREA, "25");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_USER_ID_NOT_IN_SYSTEM, "26");
            _genericMapping.Add(AccessEventType.ACCESS_DENIED_DOOR_SHUNT, "27");
            // Codes need not be contiguous. A new entry only has to use a type and a code not yet
            // in the table, because Add throws on a repeated type and ToDictionary below throws on
            // a repeated code.
            _genericMapping.Add(AccessEventType.ACCESS_DECLINED, "67"); 
            _genericMapping.Add(AccessEventType.ACCESS_EVENTS_RTC_RESYNC_ACMAS_1, "98");
            _genericMapping.Add(AccessEventType.ACCESS_EVENTS_RTC_RESYNC_WIN_ACMAS, "99");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }
        public static string GetSpecificType(AccessEventType type)
        {
            // NONE has no entry, so encoding it, or any other type left out of the table, throws
            // KeyNotFoundException.
            return _genericMapping[type];
        }
        public static AccessEventType GetGenericType(string type)
        {
            // The bare catch turns every lookup failure into NONE. This includes a null code, for
            // which the dictionary throws ArgumentNullException, so callers cannot tell an unknown
            // code from a missing one.
            try
            {
                return _specificMapping[type];
            }
            catch
            {
                return AccessEventType.NONE;
            }
        }
    }
}
