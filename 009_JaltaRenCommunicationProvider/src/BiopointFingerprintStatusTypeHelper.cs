/*
 * Maps fingerprint status between the enum and the codes "00" (Valid), "01" (Invalid) and "02"
 * (Unknown), using two dictionaries built once when the class is first used.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Provider
{
    public class BiopointFingerprintStatusTypeHelper
    {
        private static readonly Dictionary<FingerprintStatusType, string> _genericMapping;
        private static readonly Dictionary<string, FingerprintStatusType> _specificMapping;

        static BiopointFingerprintStatusTypeHelper()
        {
            _genericMapping = new Dictionary<FingerprintStatusType, string>();
            _genericMapping.Add(FingerprintStatusType.Valid, "00");
            _genericMapping.Add(FingerprintStatusType.Invalid, "01");
            _genericMapping.Add(FingerprintStatusType.Unknown, "02");
            // Inverting the table needs distinct codes, because a duplicate would throw during
            // type initialization.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(FingerprintStatusType type)
        {
            return _genericMapping[type];
        }

        public static FingerprintStatusType GetGenericType(string type)
        {
            // Lookups need the exact two-character code, so "0" throws KeyNotFoundException
            // instead of returning Valid.
            return _specificMapping[type];
        }
    }
}
