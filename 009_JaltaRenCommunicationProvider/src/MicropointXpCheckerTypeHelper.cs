/*
 * Maps the CheckerTypeEnum verification requirements to MicropointXp codes and back. The forward
 * table is filled first and then inverted, so both directions share one set of pairs.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpCheckerTypeHelper
    {
        private static readonly Dictionary<CheckerTypeEnum, string> _genericMapping = new Dictionary<CheckerTypeEnum, string>();
        private static readonly Dictionary<string, CheckerTypeEnum> _specificMapping = new Dictionary<string, CheckerTypeEnum>();

        static MicropointXpCheckerTypeHelper()
        {
            _genericMapping.Add(CheckerTypeEnum.FacialAndBiometryRequired, "00");
            _genericMapping.Add(CheckerTypeEnum.FacialRequired, "01");
            _genericMapping.Add(CheckerTypeEnum.BiometryRequired, "02");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(CheckerTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static CheckerTypeEnum GetGenericType(string type)
        {
            // For example, GetGenericType("00") returns FacialAndBiometryRequired. Any code other
            // than "00", "01" or "02" throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
