/*
 * Converts AccessInquiryType values to the single-digit inquiry codes used for MicropointIP and
 * back, and supports only two inquiry types. The static constructor inverts the forward table into
 * the reverse table.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPInquireAccessTypeHelper
    {
        private static readonly Dictionary<AccessInquiryType, string> _genericMapping = new Dictionary<AccessInquiryType, string>();
        private static readonly Dictionary<string, AccessInquiryType> _specificMapping;

        static MicropointIPInquireAccessTypeHelper()
        {
            // Codes differ per protocol: INQUIRE_ACCESS_TEMPERATURE is "1" here but "03" in
            // BiopointInquireAccessTypeHelper. Types such as INQUIRE_ACCESS_LOG have no entry
            // here, so encoding them throws KeyNotFoundException.
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_STATUS, "0");
            _genericMapping.Add(AccessInquiryType.INQUIRE_ACCESS_TEMPERATURE, "1");
                        
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessInquiryType type)
        {
            return _genericMapping[type];
        }
        public static AccessInquiryType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
