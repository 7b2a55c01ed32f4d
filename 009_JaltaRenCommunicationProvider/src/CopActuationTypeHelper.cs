/*
 * Maps actuation types to protocol strings and back. The table is loaded for the LiNet protocol,
 * and its integer values are converted to strings by Functions.ConvertIntToString with argument 2.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class CopActuationTypeHelper
    {
        private static readonly Dictionary<ActuationTypeEnum, string> _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<ActuationTypeEnum>(ProtocolTypeEnum.LiNet), 2);
        /// <summary>
        /// Static initializers run in textual order, so this field sees the finished table above
        /// and inverts it. A repeated string would fail type initialization.
        /// </summary>
        private static readonly Dictionary<string, ActuationTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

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
