/*
 * Converts BatchAccessTypeEnum values to MicropointXp codes and back. The pairs come from the
 * protocol mapping that BridgeDictionary loads and Functions.ConvertIntToString converts with an
 * argument of 2.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpBatchAccessTypeHelper
    {
        private static readonly Dictionary<BatchAccessTypeEnum, string> _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<BatchAccessTypeEnum>(ProtocolTypeEnum.MicropointXp), 2);
        private static readonly Dictionary<string, BatchAccessTypeEnum> _specificMapping = new Dictionary<string, BatchAccessTypeEnum>();

        static MicropointXpBatchAccessTypeHelper()
        {
            // This inverts the loaded mapping. If two enum values shared a converted code,
            // ToDictionary would throw and type initialization would fail.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(BatchAccessTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static BatchAccessTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
