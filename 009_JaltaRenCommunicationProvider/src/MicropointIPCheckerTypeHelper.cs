/*
 * Converts CheckerTypeEnum values to the single-digit codes used for MicropointIP and back: TIMER
 * is "0" and SIGNAL is "1". The static constructor inverts the forward table into the reverse
 * table, so adding a pair to the forward table is enough to support both directions.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPCheckerTypeHelper
    {
        private static readonly Dictionary<CheckerTypeEnum, string> _genericMapping = new Dictionary<CheckerTypeEnum, string>();
        private static readonly Dictionary<string, CheckerTypeEnum> _specificMapping;

        static MicropointIPCheckerTypeHelper()
        {
            _genericMapping.Add(CheckerTypeEnum.TIMER, "0");
            _genericMapping.Add(CheckerTypeEnum.SIGNAL, "1");            
            
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(CheckerTypeEnum type)
        {
            return _genericMapping[type];
        }
        public static CheckerTypeEnum GetGenericType(string type)
        {
            // Codes other than "0" and "1" throw KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
