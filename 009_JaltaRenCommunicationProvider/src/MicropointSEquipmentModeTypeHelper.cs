/*
 * Translates equipment modes between the shared enum and MicroPointS protocol strings, using two
 * lookup tables built once on first use of the class.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointSEquipmentModeTypeHelper
    {
        private static readonly Dictionary<EquipmentModeTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, EquipmentModeTypeEnum> _specificMapping;

        static MicropointSEquipmentModeTypeHelper()
        {
            _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<EquipmentModeTypeEnum>(ProtocolTypeEnum.MicroPointS), 1);
            // Reverse table; ToDictionary throws on duplicate strings, so each protocol value must
            // map to exactly one mode.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(EquipmentModeTypeEnum type)
        {
            // Indexer throws KeyNotFoundException for unmapped modes.
            return _genericMapping[type];
        }

        public static EquipmentModeTypeEnum GetGenericType(string type)
        {
            // Lookup is case-sensitive; unknown strings throw.
            return _specificMapping[type];
        }
    }
}
