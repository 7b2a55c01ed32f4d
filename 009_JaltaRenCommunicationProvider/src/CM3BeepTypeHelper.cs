/*
 * Maps BeepType values to two-digit code strings and back through two static dictionaries filled
 * once in the static constructor, the reverse one derived from the forward one. The codes follow
 * the order of the Add calls, not the number of beeps: QuadripleBeep is "00" while DoubleBeep is
 * "01".
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.Communication.Common.EnumType;
    /// <summary>
    /// CM3BeepTypeHelper class
    /// <summary>
    public class CM3BeepTypeHelper
    {
        private static readonly Dictionary<BeepType, string> _genericMapping;
        private static readonly Dictionary<string, BeepType> _specificMapping;

        static CM3BeepTypeHelper()
        {
            _genericMapping = new Dictionary<BeepType, string>();
            _genericMapping.Add(BeepType.QuadripleBeep, "00");
            _genericMapping.Add(BeepType.DoubleBeep, "01");
            _genericMapping.Add(BeepType.ShortBeep, "02");
            _genericMapping.Add(BeepType.LongBeep, "03");
            _genericMapping.Add(BeepType.TripleBeep, "04");
            _genericMapping.Add(BeepType.RingingBeep, "05");
            
            // Built last so all six entries are inverted; duplicate codes would make this line
            // throw.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(BeepType type)
        {
            // Example: LongBeep yields "03"; an unmapped value throws KeyNotFoundException.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static BeepType GetGenericType(string type)
        {
            // Unknown codes such as "06" throw KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
