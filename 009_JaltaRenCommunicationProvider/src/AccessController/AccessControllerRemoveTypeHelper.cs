/*
 * Translates between the shared remove type enum and its two-character code string, so SoftRemove
 * becomes "00" and "01" reads back as HardRemove.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider.AccessController
{
    public class AccessControllerRemoveTypeHelper
    {
        private static readonly Dictionary<RemoveTypeEnum, string> _genericMapping = new Dictionary<RemoveTypeEnum, string>
        {
            { RemoveTypeEnum.SoftRemove, "00" },
            { RemoveTypeEnum.HardRemove, "01" }
        };

        private static readonly Dictionary<string, RemoveTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        /// <summary>
        /// A RemoveTypeEnum value absent from the table throws KeyNotFoundException instead of
        /// returning a default code.
        /// </summary>
        public static string GetSpecificType(RemoveTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static RemoveTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
