/*
 * Converts message item enum values to two-character codes and back; the static constructor fills
 * the forward table first, then inverts it into the reverse table.
 */
using System.Collections.Generic;
using System.Linq;

using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class MicropointXpSystemMessageTypeHelper
    {
        private static readonly Dictionary<MessageItemTypeEnum, string> _genericMapping;
        private static readonly Dictionary<string, MessageItemTypeEnum> _specificMapping;
        static MicropointXpSystemMessageTypeHelper()
        {
            _genericMapping = new Dictionary<MessageItemTypeEnum, string>();
            _genericMapping.Add(MessageItemTypeEnum.ReaderState, "00");
            _genericMapping.Add(MessageItemTypeEnum.InquiryTurnOut, "08");
            _genericMapping.Add(MessageItemTypeEnum.InquiryStatus, "09");
            _genericMapping.Add(MessageItemTypeEnum.Disconnect, "12");
            // Codes need not follow insertion order: CardData takes "03" after "12", and inversion
            // only needs them distinct.
            _genericMapping.Add(MessageItemTypeEnum.CardData, "03");
 
            _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
        }

        public static string GetSpecificType(MessageItemTypeEnum type)
        {
            // Enum members not listed above throw KeyNotFoundException instead of yielding a
            // default code.
            return _genericMapping[type];
        }

        public static MessageItemTypeEnum GetGenericType(string type)
        {
            // Matching is exact ordinal string comparison, so "8" or " 08" finds nothing and
            // throws.
            return _specificMapping[type];
        }
        
    }
}
