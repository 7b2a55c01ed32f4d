/*
 * Converts AccessDirectionType values to the two-digit codes used for Biopoint, and turns codes
 * back into values. The static constructor fills the forward table first and builds the reverse
 * table from it, so each code maps back to the one value that produced it.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class BiopointAccessDirectionTypeHelper
    {        
        private static readonly Dictionary<AccessDirectionType, string> _genericMapping = new Dictionary<AccessDirectionType, string>();
        private static readonly Dictionary<string, AccessDirectionType> _specificMapping;

        static BiopointAccessDirectionTypeHelper()
        {
            _genericMapping.Add(AccessDirectionType.RESERVED, "00");
            _genericMapping.Add(AccessDirectionType.OUT, "01");            
            _genericMapping.Add(AccessDirectionType.IN, "02");
            _genericMapping.Add(AccessDirectionType.BIDIRECTIONAL, "03");
                       
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessDirectionType type)
        {
            return _genericMapping[type];
        }

        public static AccessDirectionType GetGenericType(string type)
        {
            // The match is exact: an unlisted code such as "3" or "04 " throws
            // KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
