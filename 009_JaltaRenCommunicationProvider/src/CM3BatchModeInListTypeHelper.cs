/*
 * Converts BatchModeInListType values to two-digit code strings and back using a pair of static
 * dictionaries built once when the type is first used. The reverse table is the inverted forward
 * table, so adding a value needs just one Add with a new, unused code.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.SharedTypes.Enums;
    /// <summary>
    /// CM3BatchModeInListTypeHelper class
    /// <summary>
    public class CM3BatchModeInListTypeHelper
    {
        private static readonly Dictionary<BatchModeInListType, string> _genericMapping;
        private static readonly Dictionary<string, BatchModeInListType> _specificMapping;

        static CM3BatchModeInListTypeHelper()
        {
            _genericMapping = new Dictionary<BatchModeInListType, string>();
            _genericMapping.Add(BatchModeInListType.WrittenInMemory, "00");
            _genericMapping.Add(BatchModeInListType.NotWrittenInMemory, "01");
            _genericMapping.Add(BatchModeInListType.Validate, "02");
            _genericMapping.Add(BatchModeInListType.DontValidate, "03");
            
            // A repeated code would make ToDictionary throw, which fails type initialization.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(BatchModeInListType type)
        {
            // Example: Validate yields "02"; a value without an entry throws KeyNotFoundException.
            return _genericMapping[type];
        }

        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static BatchModeInListType GetGenericType(string type)
        {
            // Example: "03" yields DontValidate; any unlisted string throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
