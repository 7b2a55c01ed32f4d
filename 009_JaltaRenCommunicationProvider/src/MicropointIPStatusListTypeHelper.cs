/*
 * Converts ListStatusEnum values to the single-digit codes used for MicropointIP and back: FALSE
 * is "0", TRUE is "1" and ALTERNATE is "2". The static constructor fills the forward table and
 * inverts it, so both directions hold the same three pairs.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class MicropointIPStatusListTypeHelper
    {
        private static readonly Dictionary<ListStatusEnum, string> _genericMapping = new Dictionary<ListStatusEnum, string>();
        private static readonly Dictionary<string, ListStatusEnum> _specificMapping;

        static MicropointIPStatusListTypeHelper()
        {
            _genericMapping.Add(ListStatusEnum.FALSE, "0");
            _genericMapping.Add(ListStatusEnum.TRUE, "1");
            _genericMapping.Add(ListStatusEnum.ALTERNATE, "2");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(ListStatusEnum type)
        {
            return _genericMapping[type];
        }
        public static ListStatusEnum GetGenericType(string type)
        {
            // A code outside "0" to "2" throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
