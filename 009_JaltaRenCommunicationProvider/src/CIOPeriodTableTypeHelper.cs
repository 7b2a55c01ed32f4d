/*
 * Converts PeriodTableTypeEnum values to two-digit code strings and back through a pair of static
 * dictionaries filled once when the type is first used. The reverse table is derived from the
 * forward one, so adding a value needs only one new Add line with an unused code.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CIOPeriodTableTypeHelper class
    /// <summary>
    public class CIOPeriodTableTypeHelper
    {
        private static readonly Dictionary<PeriodTableTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, PeriodTableTypeEnum> _specificMapping;

        static CIOPeriodTableTypeHelper()
        {
            _genericMapping = new Dictionary<PeriodTableTypeEnum, string>();
            _genericMapping.Add(PeriodTableTypeEnum.Close, "00");
            _genericMapping.Add(PeriodTableTypeEnum.Open, "01");
            _genericMapping.Add(PeriodTableTypeEnum.Activated, "02");
           
            // Inverting here keeps the lookups symmetric: GetGenericType(GetSpecificType(Open))
            // goes through "01" and returns Open.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(PeriodTableTypeEnum  type)
        {
            // Throws KeyNotFoundException for any enum value without an entry above.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static PeriodTableTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
