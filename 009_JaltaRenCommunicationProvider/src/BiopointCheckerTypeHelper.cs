/*
 * Maps the checker state enum to the codes "00" to "02" and back, using a forward and a reverse
 * dictionary built once when the class is first used.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class BiopointCheckerTypeHelper
    {
        private static readonly Dictionary<CheckerTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, CheckerTypeEnum> _specificMapping;

        static BiopointCheckerTypeHelper()
        {
            _genericMapping = new Dictionary<CheckerTypeEnum, string>();
            _genericMapping.Add(CheckerTypeEnum.Enable, "00");
            _genericMapping.Add(CheckerTypeEnum.DisableTemporarily, "01");
            _genericMapping.Add(CheckerTypeEnum.Disable, "02");
            // The reverse table depends on the three codes staying distinct, since a duplicate
            // would make the static constructor throw.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(CheckerTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static CheckerTypeEnum GetGenericType(string type)
        {
            // An unlisted code such as "03" or "2" throws KeyNotFoundException instead of
            // returning a default.
            return _specificMapping[type];
        }
    }
}
