/*
 * Maps EncryptionTypeEnum barcode settings to MicropointXp two-character codes and back. The
 * reverse table is derived from the forward one once, when the type initializes.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpBarCodeEncryptionTypeHelper
    {
        private static readonly Dictionary<EncryptionTypeEnum, string> _genericMapping = new Dictionary<EncryptionTypeEnum, string>();
        private static readonly Dictionary<string, EncryptionTypeEnum> _specificMapping = new Dictionary<string, EncryptionTypeEnum>();

        static MicropointXpBarCodeEncryptionTypeHelper()
        {
            _genericMapping.Add(EncryptionTypeEnum.None, "00");
            _genericMapping.Add(EncryptionTypeEnum.QRCode256, "01");
            _genericMapping.Add(EncryptionTypeEnum.QRCode512, "02");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(EncryptionTypeEnum type)
        {
            // For example, GetSpecificType(QRCode512) returns "02". An enum value that was not
            // added above throws KeyNotFoundException.
            return _genericMapping[type];
        }

        public static EncryptionTypeEnum GetGenericType(string type)
        {
            // Keys are compared as exact strings, so "1" does not match "01".
            return _specificMapping[type];
        }
    }
}
