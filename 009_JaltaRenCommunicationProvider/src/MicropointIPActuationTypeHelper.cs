/*
 * Encodes ActuationTypeEnum values as MicropointIP protocol strings, with no decoding direction.
 * The table is loaded once from BridgeDictionary for MICROPOINT_IP and turned into a string-valued
 * table by Functions.ConvertIntToString.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPActuationTypeHelper
    {
        private static readonly System.Collections.Generic.Dictionary<ActuationTypeEnum, string> _genericMapping;

        static MicropointIPActuationTypeHelper()
        {
            _genericMapping = Functions.ConvertIntToString(BridgeDictionary.LoadMappingTypeProtocolValue<ActuationTypeEnum>(ProtocolTypeEnum.MICROPOINT_IP), 1);
        }

        public static string GetSpecificType(ActuationTypeEnum type)
        {
            // A type with no loaded entry throws KeyNotFoundException.
            return _genericMapping[type];
        }
    }
}
