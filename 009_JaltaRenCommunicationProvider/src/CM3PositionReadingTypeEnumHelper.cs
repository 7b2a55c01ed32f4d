/*
 * Maps PositionReadingTypeEnum values to two-digit string codes and back; the reverse dictionary
 * is derived from the forward one, so each code must stay unique.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    public class CM3PositionReadingTypeEnumHelper
    {
        /// <summary>
        /// "03" is skipped, so the codes run 00, 01, 02, 04, 05, and GetGenericType("03") throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<PositionReadingTypeEnum, string> _genericMapping = new Dictionary<PositionReadingTypeEnum, string>
        {
            { PositionReadingTypeEnum.OnlyInside , "00" },
            { PositionReadingTypeEnum.Both , "01" },
            { PositionReadingTypeEnum.OnlyOutside , "02" },
            { PositionReadingTypeEnum.OnlyInsideExternalAppSupport , "04" },
            { PositionReadingTypeEnum.BothExternalAppSupport , "05" },
        };

        private static readonly Dictionary<string, PositionReadingTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(PositionReadingTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static PositionReadingTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
