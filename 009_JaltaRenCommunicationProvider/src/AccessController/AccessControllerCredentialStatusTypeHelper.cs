/*
 * Converts between the shared credential status enum and two-character code strings in both
 * directions, using one hand-written table and a reverse table built from it when the type
 * initializes.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider.AccessController
{
    public class AccessControllerCredentialStatusTypeHelper
    {
        private static readonly Dictionary<CredencialStatusTypeEnum, string> _genericMapping = new Dictionary<CredencialStatusTypeEnum,string>
        {
            { CredencialStatusTypeEnum.TwelveDigitsBarcode, "00" },
            { CredencialStatusTypeEnum.ThirteenDigitsBarcode, "01" },
            { CredencialStatusTypeEnum.RfId, "02" }
        };

        /// <summary>
        /// This must stay below the forward table, because static initializers run in textual
        /// order. Every code must be distinct, or ToDictionary throws during type initialization.
        /// </summary>
        private static readonly Dictionary<string, CredencialStatusTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(CredencialStatusTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static CredencialStatusTypeEnum GetGenericType(string type)
        {
            // An unknown code such as "03" throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
