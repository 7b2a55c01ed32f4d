/*
 * Converts EquipmentModeTypeEnum values to MicropointIP protocol strings and back. The forward
 * table is loaded once from BridgeDictionary for MICROPOINT_IP rather than written in code, and
 * the same static constructor inverts it into the reverse table.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPEquipmentModeTypeHelper
    {
        private static readonly Dictionary<EquipmentModeTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, EquipmentModeTypeEnum> _specificMapping;

        static MicropointIPEquipmentModeTypeHelper()
        {
            _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<EquipmentModeTypeEnum>(ProtocolTypeEnum.MICROPOINT_IP), 1);
            // If two modes load with the same string, ToDictionary throws ArgumentException. That
            // exception surfaces as TypeInitializationException the first time this class is used.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);           
        }

        public static string GetSpecificType(EquipmentModeTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static EquipmentModeTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
