/*
 * Converts between the batch access enum and protocol string codes, loading its table from the
 * bridge dictionary once, the first time the class is used, and inverting it for the reverse
 * lookup.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;

namespace JaltaRen.Communication.Provider
{
    public class BiopointBatchAccessTypeHelper
    {
        private static readonly Dictionary<BatchAccessTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, BatchAccessTypeEnum> _specificMapping;

        static BiopointBatchAccessTypeHelper()
        {
            _genericMapping = Functions.ConvertIntToString<BatchAccessTypeEnum>(BridgeDictionary.LoadMappingTypeProtocolValue<BatchAccessTypeEnum>(ProtocolTypeEnum.Suprema), 2);
            // Two enum values with the same code would make ToDictionary throw here, and every
            // later call would then fail with TypeInitializationException.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(BatchAccessTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static BatchAccessTypeEnum GetGenericType(string type)
        {
            // A code missing from the loaded table throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
