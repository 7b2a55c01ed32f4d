/*
 * Maps facial status enum values to two-character codes and back, using a forward table and a
 * reverse table inverted from it when the type initializes.
 */
using System.Collections.Generic;
using System.Linq;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider.AccessController
{
    public class AccessControllerFacialStatusTypeHelper
    {
        private static readonly Dictionary<FacialStatusTypeEnum, string> _genericMapping = new Dictionary<FacialStatusTypeEnum, string>
        {
            { FacialStatusTypeEnum.Inactive, "00" },
            { FacialStatusTypeEnum.FaceOne, "01" },
            { FacialStatusTypeEnum.FaceTwo, "02" }
        };

        private static readonly Dictionary<string, FacialStatusTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        /// <summary>
        /// Inactive gives "00" and FaceTwo gives "02". An enum value missing from the table, such
        /// as an integer cast, throws KeyNotFoundException.
        /// </summary>
        public static string GetSpecificType(FacialStatusTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static FacialStatusTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}
