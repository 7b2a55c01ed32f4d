using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Class that support mapping of operation mode types from and to provider types
    /// </summary>
    public class CIOOperationModeTypeHelper
    {
        /// <summary>
        /// Only three modes have codes, so any other EquipmentModeTypeEnum value cannot be sent to
        /// the controller.
        /// </summary>
        private static readonly Dictionary<EquipmentModeTypeEnum, string> _genericMapping = new Dictionary<EquipmentModeTypeEnum, string> {
            {EquipmentModeTypeEnum.Auto, "02"},
            {EquipmentModeTypeEnum.Maintenance, "04"},
            {EquipmentModeTypeEnum.Disabled, "05"},
        };

        /// <summary>
        /// Built from the forward table, so a new code added there is readable here too; a repeated
        /// code makes type initialization throw.
        /// </summary>
        private static readonly Dictionary<string, EquipmentModeTypeEnum> _specificMapping = 
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);


        /// <summary>
        /// Method that return the specific/provider type for the given generic type
        /// </summary>
        public static string GetSpecificType(EquipmentModeTypeEnum type)
        {
            // Throws KeyNotFoundException for a mode without a code.
            return _genericMapping[type];
        }

        /// <summary>
        /// Method that return the generic type for the given specific/provider type
        /// </summary>
        public static EquipmentModeTypeEnum GetGenericType(string type)
        {
            // Codes other than "02", "04" and "05" throw KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
