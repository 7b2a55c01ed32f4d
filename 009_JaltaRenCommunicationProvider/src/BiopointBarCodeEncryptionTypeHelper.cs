/*
 * Maps the encryption enum to the fixed codes "00", "01" and "02" and back, through two static
 * dictionaries filled once in the static constructor.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class BiopointBarCodeEncryptionTypeHelper
    {
        private static readonly Dictionary<EncryptionTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, EncryptionTypeEnum> _specificMapping;

        static BiopointBarCodeEncryptionTypeHelper()
        {
            _genericMapping = new Dictionary<EncryptionTypeEnum, string>();
            _genericMapping.Add(EncryptionTypeEnum.NonEncripted, "00");
            _genericMapping.Add(EncryptionTypeEnum.Encrypted, "01");
            _genericMapping.Add(EncryptionTypeEnum.Default, "02");
            // Inverting the table needs every code to be unique, because a repeated code would
            // make ToDictionary throw during type initialization.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(EncryptionTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static EncryptionTypeEnum GetGenericType(string type)
        {
            // The match is exact, so "1" or " 01" throws KeyNotFoundException and null throws
            // ArgumentNullException.
            return _specificMapping[type];
        }
    }
}
