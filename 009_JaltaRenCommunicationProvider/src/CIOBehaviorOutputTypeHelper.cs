/*
 * Converts between BehaviorOutputTypeEnum values and their string codes, Door to "00" and Absolute
 * to "01", with the reverse table inverted from the forward one when the class is first used.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class CIOBehaviorOutputTypeHelper
    {
        private static readonly Dictionary<BehaviorOutputTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, BehaviorOutputTypeEnum> _specificMapping;

        static CIOBehaviorOutputTypeHelper()
        {
            _genericMapping = new Dictionary<BehaviorOutputTypeEnum, string>();

            _genericMapping.Add(BehaviorOutputTypeEnum.Door, "00");

            _genericMapping.Add(BehaviorOutputTypeEnum.Absolute, "01");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(BehaviorOutputTypeEnum type)
        {
            // Any enum value other than the two mapped ones makes the indexer throw
            // KeyNotFoundException; GetGenericType likewise throws on any other code.
            return _genericMapping[type];
        }

        public static BehaviorOutputTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
            
    }
}
