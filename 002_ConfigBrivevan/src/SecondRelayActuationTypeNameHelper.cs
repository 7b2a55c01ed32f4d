/*
 * Maps each listed SecondRelayTypeEnum value to its Portuguese label and back, with the reverse
 * table inverted from the forward one when the class is initialized.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ConfigBrivevan
{
    public class SecondRelayActuationTypeNameHelper
    {
        private static readonly Dictionary<SecondRelayTypeEnum, string> _genericMapping = new Dictionary<SecondRelayTypeEnum, string>()
        {
            { SecondRelayTypeEnum.NEVER_OPEN, "Nunca aciona" },
            { SecondRelayTypeEnum.OPEN_VIOLATION, "Aciona em violação" },
            { SecondRelayTypeEnum.OPEN_DENIED_ACCESS, "Aciona em acessos bloqueados" },
        };

        /// <summary>
        /// Labels must stay distinct, or type initialization fails when ToDictionary meets a
        /// duplicate key.
        /// </summary>
        private static readonly Dictionary<string, SecondRelayTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(SecondRelayTypeEnum type)
            => _genericMapping[type];

        /// <summary>
        /// Unlisted input throws KeyNotFoundException.
        /// </summary>
        public static SecondRelayTypeEnum GetGenericType(string type)
            => _specificMapping[type];
    }
}
