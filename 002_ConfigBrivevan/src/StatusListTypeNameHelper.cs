/*
 * Pairs three ListStatusEnum values with lowercase Portuguese labels in two static dictionaries,
 * one the inverse of the other, for conversion either way.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ConfigBrivevan
{
    public class StatusListTypeNameHelper
    {
        private static readonly Dictionary<ListStatusEnum, string> _genericMapping = new Dictionary<ListStatusEnum, string>()
        {
            { ListStatusEnum.NOT_LOADED, "não carregada" },
            { ListStatusEnum.LOADED_AND_ENABLED, "carregada e ativada" },
            { ListStatusEnum.LOADED_AND_DISABLED, "carregada e desativada" },
        };

        /// <summary>
        /// Relies on the forward table above being initialized first.
        /// </summary>
        private static readonly Dictionary<string, ListStatusEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(ListStatusEnum type)
            => _genericMapping[type];

        /// <summary>
        /// Lookup is case-sensitive, so a capitalized label throws KeyNotFoundException.
        /// </summary>
        public static ListStatusEnum GetGenericType(string type)
            => _specificMapping[type];
    }
}
