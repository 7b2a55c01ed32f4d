/*
 * Translates credential status between the enum and the two-character codes "00", "01" and "02",
 * keeping a forward and a reverse dictionary that are built once in the static constructor.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class BiopointCredentialStatusTypeHelper
    {
        private static readonly Dictionary<CredencialStatusTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, CredencialStatusTypeEnum> _specificMapping;

        static BiopointCredentialStatusTypeHelper()
        {
            _genericMapping = new Dictionary<CredencialStatusTypeEnum, string>();
            _genericMapping.Add(CredencialStatusTypeEnum.Active, "00");
            _genericMapping.Add(CredencialStatusTypeEnum.Inactive, "01");
            _genericMapping.Add(CredencialStatusTypeEnum.Undefined, "02");
            // Each code has to be unique for this inversion to work, because ToDictionary throws
            // on a repeated key.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(CredencialStatusTypeEnum type)
        {
            // Any enum value not added above, for example one cast from an unlisted integer,
            // throws KeyNotFoundException.
            return _genericMapping[type];
        }

        public static CredencialStatusTypeEnum GetGenericType(string type)
        {
            // A code that is not listed, such as "03", throws, and so does null.
            return _specificMapping[type];
        }
    }
}
