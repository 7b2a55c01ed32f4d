/*
 * Converts access-inquiry enum values to two-character codes and back through two static tables,
 * where the reverse table is derived from the forward one filled in the static constructor.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpInquireAccessTypeHelper
    {
        private static readonly Dictionary<AccessInquiryType, string> _genericMapping;
        private static readonly Dictionary<string, AccessInquiryType> _specificMapping;
        static MicropointXpInquireAccessTypeHelper()
        {
            _genericMapping = new Dictionary<AccessInquiryType, string>();
            _genericMapping.Add(AccessInquiryType.NONE, "00");
            _genericMapping.Add(AccessInquiryType.UNLOCK_FACE, "01");
            _genericMapping.Add(AccessInquiryType.UNLOCK_RF, "02");
            _genericMapping.Add(AccessInquiryType.TEMP_FACE, "03");

            // ToDictionary throws on a repeated code, so every code added above must be distinct;
            // for example "02" inverts back to UNLOCK_RF.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessInquiryType type)
        {
            return _genericMapping[type];
        }

        public static AccessInquiryType GetGenericType(string type)
        {
            // Any code not added above throws KeyNotFoundException.
            return _specificMapping[type];
        }

        
    }
}
