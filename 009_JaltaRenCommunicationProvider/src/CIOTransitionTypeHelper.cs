/*
 * Maps TransitionTypeEnum values to two-digit code strings and back using two static dictionaries
 * set once in the static constructor, the second made by inverting the first.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CIOTransitionTypeHelper class
    /// <summary>
    public class CIOTransitionTypeHelper
    {
        private static readonly Dictionary<TransitionTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, TransitionTypeEnum> _specificMapping;

        static CIOTransitionTypeHelper()
        {
            _genericMapping = new Dictionary<TransitionTypeEnum, string>();
            _genericMapping.Add(TransitionTypeEnum.Activation, "00");
            _genericMapping.Add(TransitionTypeEnum.Deactivation, "01");
           
            // Must follow the Adds so that both entries are present in the inverted table.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(TransitionTypeEnum  type)
        {
            // Activation gives "00" and Deactivation gives "01"; any other value throws
            // KeyNotFoundException.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static TransitionTypeEnum GetGenericType(string type)
        {
            // Exact string match only, so "1" or " 01" is not found and throws.
            return _specificMapping[type];
        }
    }
}
