/*
 * Converts between the shared facial module enum and its two-character code string, using a
 * one-entry forward table and a reverse table derived from it.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider.AccessController
{
    public class AccessControllerFacialModuleTypeHelper
    {
        private static readonly Dictionary<FacialModuleTypeEnum, string> _genericMapping = new Dictionary<FacialModuleTypeEnum, string>
        {
            { FacialModuleTypeEnum.TypeFFace, "00" },
        };

        private static readonly Dictionary<string, FacialModuleTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(FacialModuleTypeEnum type)
        {
            return _genericMapping[type];
        }

        /// <summary>
        /// Only "00" resolves, to TypeFFace. Any other string throws KeyNotFoundException, and null
        /// throws ArgumentNullException.
        /// </summary>
        public static FacialModuleTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
