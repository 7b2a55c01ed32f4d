/*
 * Translates shared enum values to and from the fixed text codes written into device messages.
 * Each mapping class holds a forward dictionary from enum to a two-character code. A reverse
 * dictionary is derived from it when the type initializes. GetSpecificType reads the forward
 * dictionary and GetGenericType reads the reverse one. The last class instead packs a list of flag
 * values into a two-character binary field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Provider.AccessController;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class BiopointFormatReadingRegistrationNumberTypeHelper
    {
        /// <summary>
        /// An explicit static constructor, even an empty one, makes the static fields initialize
        /// just before the type is first used. The reverse map must stay declared after the forward
        /// map, because static field initializers run in text order; swapped, ToDictionary would
        /// run on a null dictionary.
        /// </summary>
        static BiopointFormatReadingRegistrationNumberTypeHelper() { }

        private static readonly Dictionary<FormatReadingRegistrationNumberNewType, string> _genericMapping =
            new Dictionary<FormatReadingRegistrationNumberNewType, string>
                              { 
                                {FormatReadingRegistrationNumberNewType.BinaryWhithOutPadding, "00"}, 
                                {FormatReadingRegistrationNumberNewType.BinaryWhithPadding, "01"},
                                {FormatReadingRegistrationNumberNewType.AsciiWhithPadding, "02"},
                                {FormatReadingRegistrationNumberNewType.BcdWhithPadding, "03"},
                                {FormatReadingRegistrationNumberNewType.AsciiTj, "04"},
                                {FormatReadingRegistrationNumberNewType.BcdTj, "05"}
                              };

        /// <summary>
        /// Built by inverting the forward map, which needs every code to be unique. A repeated code
        /// would make ToDictionary throw ArgumentException and the type fail to initialize.
        /// </summary>
        private static readonly Dictionary<string, FormatReadingRegistrationNumberNewType> _specificMapping =
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        /// <summary>
        /// Throws KeyNotFoundException for any enum value outside the six listed.
        /// </summary>
        public static string GetSpecificType(FormatReadingRegistrationNumberNewType type)
        {
            return _genericMapping[type];
        }
    
        /// <summary>
        /// Reverse lookup: "03" gives BcdWhithPadding, while an unlisted code such as "06" throws
        /// KeyNotFoundException.
        /// </summary>
        public static FormatReadingRegistrationNumberNewType GetGenericType(string type)
        {
            return _specificMapping[type];
        }    
    }

    public class BiopointQuantityTemplateBiometricTypeHelper
    {
        static BiopointQuantityTemplateBiometricTypeHelper() { }

        /// <summary>
        /// Each code is the count minus one: One is "00" and Three is "02".
        /// </summary>
        private static readonly Dictionary<QuantityTemplateBiometricTypeEnum, string> _genericMapping =
            new Dictionary<QuantityTemplateBiometricTypeEnum, string>
                              { 
                                {QuantityTemplateBiometricTypeEnum.One, "00"}, 
                                {QuantityTemplateBiometricTypeEnum.Two, "01"},
                                {QuantityTemplateBiometricTypeEnum.Three, "02"},
                              };

        private static readonly Dictionary<string, QuantityTemplateBiometricTypeEnum> _specificMapping =
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(QuantityTemplateBiometricTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static QuantityTemplateBiometricTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
    
    public class BiopointSystemMessageTypeHelper
    {
        static BiopointSystemMessageTypeHelper() { }

        /// <summary>
        /// The codes are not contiguous: Welcome is "00", Silence is "03", and the rest lie between
        /// "08" and "17" with gaps. GetGenericType of an unlisted code such as "01" throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<MessageItemTypeEnum, string> _genericMapping =
            new Dictionary<MessageItemTypeEnum, string>
                              { 
                                  {MessageItemTypeEnum.Welcome, "00"}, 
                                  {MessageItemTypeEnum.AuthorizedAccess, "08"},
                                  {MessageItemTypeEnum.ContactMasterReleasingAccess, "09"},
                                  {MessageItemTypeEnum.WaitingReleasingAccess, "12"},
                                  {MessageItemTypeEnum.TryAgainReleasingAccess, "14"},
                                  {MessageItemTypeEnum.DeniedAccess, "15"},
                                  {MessageItemTypeEnum.OvertimeTryingAccess, "16"},
                                  {MessageItemTypeEnum.PersonNotIdentifiedAccess, "17"},
                                  {MessageItemTypeEnum.Silence, "03"}                                  
                              };

        private static readonly Dictionary<string, MessageItemTypeEnum> _specificMapping =
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(MessageItemTypeEnum type)
        {
            return _genericMapping[type];
        }

        public static MessageItemTypeEnum GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }
}

namespace JaltaRen.Communication.Provider
{
    public class BiopointAdditionalInformationTypeHelper
    {
        static BiopointAdditionalInformationTypeHelper() { }

        /// <summary>
        /// Codes run from "01" to "05"; "00" has no entry, so GetGenericType("00") throws.
        /// </summary>
        private static readonly Dictionary<AdditionalInformationType, string> _genericMapping =
            new Dictionary<AdditionalInformationType, string>
                              { 
                                {AdditionalInformationType.ActivationTypeFacial, "01"}, 
                                {AdditionalInformationType.ActivationTypeBiopoint, "02"},
                                {AdditionalInformationType.ActivationTypeScore, "03"},
                                {AdditionalInformationType.QuantityTemplateBiometric, "04"},
                                {AdditionalInformationType.QuantificationTemplateIris, "05"}
                              };

        private static readonly Dictionary<string, AdditionalInformationType> _specificMapping =
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(AdditionalInformationType type)
        {
            return _genericMapping[type];
        }

        public static AdditionalInformationType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }

    public class BiopointResponseAdditionalInformationTypeHelper
    {
        static BiopointResponseAdditionalInformationTypeHelper() { }

        /// <summary>
        /// Same scheme with three codes from "01" to "03"; any other code or unlisted value throws
        /// on lookup.
        /// </summary>
        private static readonly Dictionary<ResponseAdditionalInformationType, string> _genericMapping =
            new Dictionary<ResponseAdditionalInformationType, string>
                              { 
                                {ResponseAdditionalInformationType.InformationWaitingType, "01"}, 
                                {ResponseAdditionalInformationType.InformationByteMessageType, "02"},
                                {ResponseAdditionalInformationType.InformationMessageListType, "03"},
                              };

        private static readonly Dictionary<string, ResponseAdditionalInformationType> _specificMapping =
            _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(ResponseAdditionalInformationType type)
        {
            return _genericMapping[type];
        }

        public static ResponseAdditionalInformationType GetGenericType(string type)
        {
            return _specificMapping[type];
        }
    }

    public class BiopointAccessResponseForAuthorizerTypeHelper
    {
        static BiopointAccessResponseForAuthorizerTypeHelper() { }

        /// <summary>
        /// ORs all flag values into one UInt32, so a repeated flag changes nothing. The result is
        /// written as two characters, high byte first: flags that OR to 0x0203 give (char)0x02
        /// followed by (char)0x03. An empty list yields two (char)0 characters, and a null list
        /// throws in the foreach.
        /// </summary>
        public static string GetSpecificType(List<AccessResponseForAuthorizerType> types)
        {
            UInt32 result = 0;
            StringBuilder ret = new StringBuilder();
            
            foreach (AccessResponseForAuthorizerType type in types)
            {
                result |= (UInt32)type;                
            }

            ret.Append((char)(result / 256));
            ret.Append((char)(result % 256));

            return ret.ToString();
        }
    }
}
