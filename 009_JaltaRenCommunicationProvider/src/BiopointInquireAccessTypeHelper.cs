/*
 * Converts AccessInquiryType values to the two-digit inquiry codes used for Biopoint and back. The
 * static constructor fills the forward table and inverts it into the reverse table, so encoding
 * and decoding stay symmetric.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class BiopointInquireAccessTypeHelper
    {
        private static readonly Dictionary<AccessInquiryType, string> _genericMapping = new Dictionary<AccessInquiryType, string>();
        private static readonly Dictionary<string, AccessInquiryType> _specificMapping;

        static BiopointInquireAccessTypeHelper()
        {
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_STATUS, "00");
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_LOG, "01");
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_VENTILATION, "02");
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_TEMPERATURE, "03");
            // The codes jump from "03" to "06". Because "04" and "05" have no entry,
            // GetGenericType throws KeyNotFoundException for them, as it does for any other
            // unlisted code.
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_STATUS_AND_STORED_EVENTS, "06");
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_21, "07");
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_24, "08");
                       
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessInquiryType type)
        {
            // Any AccessInquiryType not listed in the static constructor throws
            // KeyNotFoundException here.
            return _genericMapping[type];
        }
        public static AccessInquiryType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
