/*
 * Translates between the shared actuation enum and protocol string codes, using a table from the
 * bridge dictionary that is loaded and converted once, the first time the class is used.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;

namespace JaltaRen.Communication.Provider
{
    public class BiopointActuationTypeHelper
    {
        private static readonly Dictionary<ActuationTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, ActuationTypeEnum> _specificMapping;

        static BiopointActuationTypeHelper()
        {
            _genericMapping = Functions.ConvertIntToString<ActuationTypeEnum>(BridgeDictionary.LoadMappingTypeProtocolValue<ActuationTypeEnum>(ProtocolTypeEnum.Suprema), 2);
            // The reverse table is built from the forward one, so a code shared by two enum values
            // makes ToDictionary throw, and every later use of the class then fails with
            // TypeInitializationException.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(ActuationTypeEnum type)
        {
            // Throws KeyNotFoundException for a value that has no loaded code.
            return _genericMapping[type];
        }

        public static ActuationTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
