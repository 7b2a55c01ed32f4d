/*
 * Converts ActuationTypeEnum values to MicropointXp codes and back. BridgeDictionary loads the
 * mapping for that protocol, and Functions.ConvertIntToString turns it into strings with an
 * argument of 2.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpActuationTypeHelper
    {
        private static readonly Dictionary<ActuationTypeEnum, string> _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<ActuationTypeEnum>(ProtocolTypeEnum.MicropointXp), 2);
        private static readonly Dictionary<string, ActuationTypeEnum> _specificMapping = new Dictionary<string, ActuationTypeEnum>();

        static MicropointXpActuationTypeHelper()
        {
            // Static field initializers run before this body, so the loaded mapping already exists
            // when it is inverted here.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(ActuationTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static ActuationTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
