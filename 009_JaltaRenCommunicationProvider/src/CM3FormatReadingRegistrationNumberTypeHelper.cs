/*
 * Converts between the shared enum of registration number reading formats and two-character codes
 * in both directions, using two static tables filled once before first use; values missing from a
 * table throw KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class CM3FormatReadingRegistrationNumberTypeHelper
    {
        private readonly static Dictionary<FormatReadingRegistrationNumberType, string> _genericMapping;
        private readonly static Dictionary<string, FormatReadingRegistrationNumberType> _specificMapping;

        static CM3FormatReadingRegistrationNumberTypeHelper()
        {
            _genericMapping = new Dictionary<FormatReadingRegistrationNumberType, string>();
            _genericMapping.Add(FormatReadingRegistrationNumberType.License, "01");
            _genericMapping.Add(FormatReadingRegistrationNumberType.Vehicle, "02");
            _genericMapping.Add(FormatReadingRegistrationNumberType.VehicleAndTruck, "03");

            // The reverse table is built from the forward one, so each code must stay unique or
            // ToDictionary throws.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(FormatReadingRegistrationNumberType type)
        {
            // For example, Vehicle returns "02".
            return _genericMapping[type];
        }

        public static FormatReadingRegistrationNumberType GetGenericType(string type)
        {
            // The match is exact text: "03" gives VehicleAndTruck, but "3" throws.
            return _specificMapping[type];
        }
    }
}
