/*
 * Maps batch access types to protocol strings and back. The table is loaded for the LiNet
 * protocol, and its integer values are converted to strings by Functions.ConvertIntToString with
 * argument 2.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class CopBatchAccessTypeHelper
    {
        private static readonly Dictionary<BatchAccessTypeEnum, string> _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<BatchAccessTypeEnum>(ProtocolTypeEnum.LiNet), 2);
        /// <summary>
        /// This must stay below the forward table, because static initializers run in textual
        /// order. A repeated string value would make ToDictionary throw on first use.
        /// </summary>
        private static readonly Dictionary<string, BatchAccessTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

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
