/*
 * Converts between the shared digital-input status enum and two-digit status codes, in both
 * directions, using two static tables. The static constructor fills them once, before either
 * lookup method runs.
 */
namespace JaltaRen.Communication.Provider
{
    using JaltaRen.SharedTypes.Enums;
    using System.Collections.Generic;
    using System.Linq;

    public class CIOInputStatusTypeHelper
    {
        private static readonly Dictionary<InputDigitalStatusTypeEnum, string> _genericMapping = new Dictionary<InputDigitalStatusTypeEnum, string>();
        private static readonly Dictionary<string, InputDigitalStatusTypeEnum> _specificMapping;

        static CIOInputStatusTypeHelper()
        {
            _genericMapping.Add(InputDigitalStatusTypeEnum.Triggered, "02");
            _genericMapping.Add(InputDigitalStatusTypeEnum.SensorError, "04");
            _genericMapping.Add(InputDigitalStatusTypeEnum.ConnectionError, "05");
            // The reverse table is built from the forward one, so the two always agree. Codes must
            // stay unique, or ToDictionary throws when the type is first used.
            _specificMapping = _genericMapping.ToDictionary<KeyValuePair<InputDigitalStatusTypeEnum, string>, string, InputDigitalStatusTypeEnum>(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(InputDigitalStatusTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static InputDigitalStatusTypeEnum GetGenericType(string type)
        {
            // A code with no entry, such as "03", throws KeyNotFoundException.
            // DecodeMessageData(EmptyData) does not catch it.
            return _specificMapping[type];
        }
    }
}
