/*
 * Translates AccessDirectionType values to two-digit code strings and back through a pair of
 * static dictionaries built once when the type is first used. The reverse table is the inverted
 * forward table, so for the four mapped values a round trip holds, such as Exit to "02" and back
 * to Exit.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CM3AccessDirectionTypeHelper class
    /// <summary>
    public class CM3AccessDirectionTypeHelper
    {
        private static readonly Dictionary<AccessDirectionType, string> _genericMapping;
        private static readonly Dictionary<string, AccessDirectionType> _specificMapping;

        static CM3AccessDirectionTypeHelper()
        {
            _genericMapping = new Dictionary<AccessDirectionType, string>();
            _genericMapping.Add(AccessDirectionType.Bidirectional, "00");
            _genericMapping.Add(AccessDirectionType.Entry, "01");
            _genericMapping.Add(AccessDirectionType.Exit, "02");
            _genericMapping.Add(AccessDirectionType.Evasion, "03");
            
            // Codes must stay distinct; a repeat makes ToDictionary throw, and the type then fails
            // to initialize.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(AccessDirectionType type)
        {
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static AccessDirectionType GetGenericType(string type)
        {
            // Throws KeyNotFoundException for any string other than "00", "01", "02" or "03".
            return _specificMapping[type];
        }
    }
}
