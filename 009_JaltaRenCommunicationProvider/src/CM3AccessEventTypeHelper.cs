/*
 * Converts AccessEventType values to code strings and back with two static dictionaries filled
 * once in the static constructor. The codes run from "00" to "12", then "20", "21", "30" and "31",
 * leaving gaps between them. GetGenericType turns an unknown code into AccessEventType.Undefined
 * instead of throwing. GetSpecificType still throws KeyNotFoundException for any value without an
 * entry, Undefined included, so Undefined cannot be converted back to a code.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;
    using JaltaRen.Communication.Common.EnumType;

    /// <summary>
    /// CM3AccessEventTypeHelper class
    /// <summary>
    public class CM3AccessEventTypeHelper
    {
        private static readonly Dictionary<AccessEventType, string> _genericMapping;
        private static readonly Dictionary<string, AccessEventType> _specificMapping;

        static CM3AccessEventTypeHelper()
        {   
            _genericMapping = new Dictionary<AccessEventType, string>();
            _genericMapping.Add(AccessEventType.Positive, "00");
            _genericMapping.Add(AccessEventType.Negative, "01");
            _genericMapping.Add(AccessEventType.Error, "02");
            _genericMapping.Add(AccessEventType.ButtonReleaseEvent, "03");
            _genericMapping.Add(AccessEventType.DoorButtonPressEvent, "04");
            _genericMapping.Add(AccessEventType.DoorOpenSwitchOnEvent,"05");
            _genericMapping.Add(AccessEventType.ElevatorButtonPressEvent, "06");
            _genericMapping.Add(AccessEventType.ExitTest, "07");
            _genericMapping.Add(AccessEventType.FlowTest, "08");
            _genericMapping.Add(AccessEventType.IdentificationTest, "09");
            _genericMapping.Add(AccessEventType.ControledTest, "10");
            _genericMapping.Add(AccessEventType.MarcacionTest, "11");
            _genericMapping.Add(AccessEventType.Event, "12");
            _genericMapping.Add(AccessEventType.MarcacionEvent, "20");
            _genericMapping.Add(AccessEventType.EventoNoMarcacion, "21");
            _genericMapping.Add(AccessEventType.CardActivationDenial, "30");
            _genericMapping.Add(AccessEventType.CardActivationDeniedByMissingPersonalData, "31");
            // Inverted after all seventeen Adds; each code must be unique or initialization fails.
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        /// <summary>Gets the specific type.</summary>
        /// <param name="type">The generic type.</param>
        public static string GetSpecificType(AccessEventType type)
        {
            return _genericMapping[type];
        }


        /// <summary>Gets the type of the generic.</summary>
        /// <param name="type">The specific type.</param>
        public static AccessEventType GetGenericType(string type)
        {
            // Example: "15" falls in a gap, is not found, and yields Undefined; a null string
            // raises ArgumentNullException, which this catch does not handle.
            try
            {
                return _specificMapping[type];
            }
            catch (KeyNotFoundException)
            {
                return AccessEventType.Undefined;
            }
        }
    }
}
