/*
 * Maps the BeepType feedback modes to the MicropointXp codes "00" through "05" and back. The
 * forward table is filled in the static constructor and then inverted for decoding.
 */
using JaltaRen.Communication.Common.EnumType;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpBeepTypeHelper
    {
        private static readonly Dictionary<BeepType, string> _genericMapping = new Dictionary<BeepType, string>();
        private static readonly Dictionary<string, BeepType> _specificMapping = new Dictionary<string, BeepType>();

        static MicropointXpBeepTypeHelper()
        {
            _genericMapping.Add(BeepType.Off, "00");
            _genericMapping.Add(BeepType.OnOk, "01");
            _genericMapping.Add(BeepType.OnNegado, "02");
            _genericMapping.Add(BeepType.OnOkAndNegado, "03");
            _genericMapping.Add(BeepType.OnBip, "04");
            _genericMapping.Add(BeepType.VibrateOnOk, "05");

            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(BeepType type)
        {
            return _genericMapping[type];
        }

        public static BeepType GetGenericType(string type)
        {
            // Decoding needs the exact two-character form. For example, "04" yields OnBip, while
            // "4" or an unknown code throws KeyNotFoundException, and no fallback mode is
            // returned.
            return _specificMapping[type];
        }
    }
}
