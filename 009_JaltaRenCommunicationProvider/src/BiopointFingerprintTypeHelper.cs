/*
 * Assigns each of the thirteen finger positions a zero-padded two-digit code, going through the
 * right hand then the left hand, thumb to pinky, then the two secondary index fingers, then
 * Unknown. It keeps a forward and a reverse dictionary built once in the static constructor.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class BiopointFingerprintTypeHelper
    {
        private static readonly Dictionary<FingerprintTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, FingerprintTypeEnum> _specificMapping;

        static BiopointFingerprintTypeHelper()
        {
            _genericMapping = new Dictionary<FingerprintTypeEnum, string>();
            // Codes follow the order of insertion, so RightPinky is the fifth entry and gets "04",
            // while LeftThumb starts the left hand at "05".
            _genericMapping.Add(FingerprintTypeEnum.RightThumb, "00");
            _genericMapping.Add(FingerprintTypeEnum.RightIndex, "01");
            _genericMapping.Add(FingerprintTypeEnum.RightMiddle, "02");
            _genericMapping.Add(FingerprintTypeEnum.RightRing, "03");
            _genericMapping.Add(FingerprintTypeEnum.RightPinky, "04");
            _genericMapping.Add(FingerprintTypeEnum.LeftThumb, "05");
            _genericMapping.Add(FingerprintTypeEnum.LeftIndex, "06");
            _genericMapping.Add(FingerprintTypeEnum.LeftMiddle, "07");
            _genericMapping.Add(FingerprintTypeEnum.LeftRing, "08");
            _genericMapping.Add(FingerprintTypeEnum.LeftPinky, "09");
            // Past the ten fingers the codes become two real digits, so "10" maps back to
            // SecondaryRightIndex.
            _genericMapping.Add(FingerprintTypeEnum.SecondaryRightIndex, "10");
            _genericMapping.Add(FingerprintTypeEnum.SecondaryLeftIndex, "11");
            _genericMapping.Add(FingerprintTypeEnum.Unknown, "12");
            // If a code were used twice, ToDictionary would throw and the type would fail to
            // initialize.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(FingerprintTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static FingerprintTypeEnum GetGenericType(string type)
        {
            // Lookups need the padded form, so "4" throws KeyNotFoundException, while "04" returns
            // RightPinky.
            return _specificMapping[type];
        }
    }
}
