/*
 * Converts InputNumberType values to two-digit string codes and back, using one written-out table
 * and a reverse dictionary built from it.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    public class CM3InputNumberTypeHelper
    {
        private static readonly Dictionary<InputNumberType, string> _genericMapping = new Dictionary<InputNumberType, string>
        {
            { InputNumberType.Normal,  "00" },
            { InputNumberType.Reset,  "01" },
            { InputNumberType.PowerOff,  "02" },
        };

        /// <summary>
        /// Built by inverting the table above, so it must stay declared after it; a repeated code
        /// would make ToDictionary throw when the class first loads.
        /// </summary>
        private static readonly Dictionary<string, InputNumberType> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(InputNumberType type)
        {
            return _genericMapping[type];
        }

        public static InputNumberType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
