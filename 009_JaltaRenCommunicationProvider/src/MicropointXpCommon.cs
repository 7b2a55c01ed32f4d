/*
 * Two-way tables between two-digit codes and the shared access event and access direction enums,
 * each built in a static constructor with the reverse table taken from the forward one. The event
 * table uses the same codes as the Cop event helper, but an unknown code turns into
 * InvalidEntrance instead of throwing. The direction lookup still throws for unknown codes.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpAccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, string> _genericMapping;
        private static readonly Dictionary<string, AccessEventType> _specificMapping;
        static MicropointXpAccessEventTypeHelper()
        {
            _genericMapping = new Dictionary<AccessEventType, string>();
            _genericMapping.Add(AccessEventType.PermissionWithoutBatch, "00");
            _genericMapping.Add(AccessEventType.FreeEntrance, "01");
            _genericMapping.Add(AccessEventType.FreeExit, "02");
            _genericMapping.Add(AccessEventType.GestorEnabled, "04");
            _genericMapping.Add(AccessEventType.GestorDisabled, "05");
            _genericMapping.Add(AccessEventType.ExemptedPeopleConfigured, "06");
            _genericMapping.Add(AccessEventType.OutOfValidityReference, "09");
            _genericMapping.Add(AccessEventType.NullReference, "10");
            _genericMapping.Add(AccessEventType.SOCodeIsRead, "11");
            _genericMapping.Add(AccessEventType.IntellectivePanelEnabled, "13");
            _genericMapping.Add(AccessEventType.ExpiredBatch, "14");
            _genericMapping.Add(AccessEventType.BatchOut, "15");
            _genericMapping.Add(AccessEventType.OutOfAccessPeriod, "16");
            _genericMapping.Add(AccessEventType.OutOfActiveTurn, "17");
            _genericMapping.Add(AccessEventType.SOCodeIsNotRead, "18");
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>
        /// Throws KeyNotFoundException for enum values without a code, InvalidEntrance included, so
        /// the fallback value cannot be encoded back.
        /// </summary>
        public static string GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }

        public static AccessEventType GetGenericType(string type)
        {
            // Any lookup failure, such as a missing code like "03" or a null key, returns
            // InvalidEntrance.
            try
            {
                return _specificMapping[type];
            }
            catch
            {
                return AccessEventType.InvalidEntrance;
            }
        }
    }

    public class MicropointXpAccessDirectionTypeHelper
    {
        private static readonly Dictionary<AccessDirectionType, string> _genericMapping;
        private static readonly Dictionary<string, AccessDirectionType> _specificMapping;
        static MicropointXpAccessDirectionTypeHelper()
        {
            _genericMapping = new Dictionary<AccessDirectionType, string>();
            // Directions: "00" unique, "01" entrance, "02" exit, "03" peripheral.
            _genericMapping.Add(AccessDirectionType.Unique, "00");
            _genericMapping.Add(AccessDirectionType.Entrance, "01");
            _genericMapping.Add(AccessDirectionType.Exit, "02");
            _genericMapping.Add(AccessDirectionType.Peripheral, "03");
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(AccessDirectionType type)
        {
            return _genericMapping[type];
        }

        public static AccessDirectionType GetGenericType(string type)
        {
            // There is no fallback here: a code outside "00" to "03" throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
