/*
 * Translates ActuationInputType values to two-digit code strings and back with two static
 * dictionaries set up once in the static constructor. The second dictionary is the inversion of
 * the first.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CM3ActuationInputTypeHelper class
    /// <summary>
    public class CM3ActuationInputTypeHelper
    {
        private static readonly Dictionary<ActuationInputType, string> _genericMapping;
        private static readonly Dictionary<string, ActuationInputType> _specificMapping;

        static CM3ActuationInputTypeHelper()
        {
            _genericMapping = new Dictionary<ActuationInputType, string>();
            _genericMapping.Add(ActuationInputType.OneInput, "00");
            _genericMapping.Add(ActuationInputType.TwoInputs, "01");
            _genericMapping.Add(ActuationInputType.ThreeInputs, "02");
           
            // Inverting after the Adds keeps the two tables in step, so "02" maps back to
            // ThreeInputs.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(ActuationInputType  type)
        {
            // Throws KeyNotFoundException for any value without an entry.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static ActuationInputType GetGenericType(string type)
        {
            // Exact match only, so "2" is not found and throws.
            return _specificMapping[type];
        }
    }
}
