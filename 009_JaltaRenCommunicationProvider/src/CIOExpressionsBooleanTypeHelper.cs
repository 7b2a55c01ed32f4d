using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Class that support mapping of expressions boolean types from and to provider types
    /// </summary>
    public class CIOExpressionsBooleanTypeHelper
    {
        /// <summary>
        /// Each enum value maps to one two-digit code, and no two values may share a code, because
        /// the reverse table is built from these pairs.
        /// </summary>
        private static readonly Dictionary<ExpressionsBooleanTypeEnum, string> _genericMapping = new Dictionary<ExpressionsBooleanTypeEnum, string> {
            {ExpressionsBooleanTypeEnum.Null, "00"},
            {ExpressionsBooleanTypeEnum.True, "01"},
            {ExpressionsBooleanTypeEnum.False, "02"},
            {ExpressionsBooleanTypeEnum.NotTrue, "03"},
            {ExpressionsBooleanTypeEnum.NotFalse, "04"},
            {ExpressionsBooleanTypeEnum.NotNull, "05"},
        };

        /// <summary>
        /// ToDictionary throws during type initialization if two codes repeat, so every later use
        /// of this class would fail.
        /// </summary>
        private static readonly Dictionary<string, ExpressionsBooleanTypeEnum> _specificMapping = 
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);


        /// <summary>
        /// Method that return the specific/provider type for the given generic type
        /// </summary>
        public static string GetSpecificType(ExpressionsBooleanTypeEnum type)
        {
            // Throws KeyNotFoundException for an enum value missing from the table.
            return _genericMapping[type];
        }

        /// <summary>
        /// Method that return the generic type for the given specific/provider type
        /// </summary>
        public static ExpressionsBooleanTypeEnum GetGenericType(string type)
        {
            // Lookup is exact and case-sensitive: "1" or " 01" is not "01" and throws
            // KeyNotFoundException; null throws ArgumentNullException.
            return _specificMapping[type];
        }
    }
}
