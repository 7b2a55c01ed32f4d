/*
 * Maps AccessInquiryType values to the codes "00" to "05" and back; the reverse lookup is derived
 * from the forward table, so adding a pair there updates both directions.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.Communication.Common.EnumType;
    public class CM3InquireAccessTypeHelper
    {
        private static readonly Dictionary<AccessInquiryType, string> _genericMapping = new Dictionary<AccessInquiryType, string>
        {
            { AccessInquiryType.AccessInquiry,  "00" },
            { AccessInquiryType.Normal,  "01" },
            { AccessInquiryType.HasNoAuthority,  "02" },
            { AccessInquiryType.Undefined,  "03" },
            { AccessInquiryType.DoubleScan,  "04" },
            { AccessInquiryType.Abnormal,  "05" },
        };

        private static readonly Dictionary<string, AccessInquiryType> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(AccessInquiryType type)
        {
            return _genericMapping[type];
        }

        /// <summary>
        /// Matching is exact string equality, so "5" or " 05" is not found and the indexer throws
        /// KeyNotFoundException instead of returning a default.
        /// </summary>
        public static AccessInquiryType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
