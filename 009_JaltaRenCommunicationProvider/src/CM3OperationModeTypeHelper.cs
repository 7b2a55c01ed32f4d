/*
 * Converts EquipmentModeTypeEnum values to the codes "00" to "03" and back through paired static
 * dictionaries, one written out and one inverted from it.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    public class CM3OperationModeTypeHelper
    {
        private static readonly Dictionary<EquipmentModeTypeEnum, string> _genericMapping = new Dictionary<EquipmentModeTypeEnum, string>
        {
            { EquipmentModeTypeEnum.Undefined , "00" },
            { EquipmentModeTypeEnum.Normal , "01" },
            { EquipmentModeTypeEnum.TwoPersons , "02" },
            { EquipmentModeTypeEnum.WarningLV1 , "03" },
        };

        private static readonly Dictionary<string, EquipmentModeTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(EquipmentModeTypeEnum type)
        {
            // An enum value with no entry, such as one cast from an unlisted integer, throws
            // KeyNotFoundException here.
            return _genericMapping[type];
        }

        public static EquipmentModeTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
