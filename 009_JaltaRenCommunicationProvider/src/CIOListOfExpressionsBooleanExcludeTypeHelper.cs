/*
 * Translates each ListOfExpressionsBooleanExcludeTypeEnum value to a two-digit code string and
 * back, using a pair of static dictionaries filled once by the static constructor. The forward
 * table is written by hand and the reverse table is derived from it, so the two directions agree.
 * Both public methods are plain lookups that throw KeyNotFoundException for anything absent.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CIOListOfExpressionsBooleanExcludeTypeHelper class
    /// <summary>
    public class CIOListOfExpressionsBooleanExcludeTypeHelper
    {
        /// <summary>
        /// Enum-to-code table; its six entries give the codes "00" through "05".
        /// </summary>
        private static readonly Dictionary<ListOfExpressionsBooleanExcludeTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, ListOfExpressionsBooleanExcludeTypeEnum> _specificMapping;

        static CIOListOfExpressionsBooleanExcludeTypeHelper()
        {
            _genericMapping = new Dictionary<ListOfExpressionsBooleanExcludeTypeEnum, string>();
            _genericMapping.Add(ListOfExpressionsBooleanExcludeTypeEnum.Events, "00");
            _genericMapping.Add(ListOfExpressionsBooleanExcludeTypeEnum.EtherCATErrors, "01");
            _genericMapping.Add(ListOfExpressionsBooleanExcludeTypeEnum.ASCII, "02");
            _genericMapping.Add(ListOfExpressionsBooleanExcludeTypeEnum.Binary, "03");
            _genericMapping.Add(ListOfExpressionsBooleanExcludeTypeEnum.Hexadecimal, "04");
            _genericMapping.Add(ListOfExpressionsBooleanExcludeTypeEnum.Decimal, "05");
            
            // Built only after every Add, by swapping key and value; a repeated code string would
            // make ToDictionary throw, failing the type initializer so that every later call
            // fails.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(ListOfExpressionsBooleanExcludeTypeEnum  type)
        {
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static ListOfExpressionsBooleanExcludeTypeEnum GetGenericType(string type)
        {
            // The match is exact and case-sensitive, so "5" does not find Decimal; only "05" does.
            return _specificMapping[type];
        }
    }
}
