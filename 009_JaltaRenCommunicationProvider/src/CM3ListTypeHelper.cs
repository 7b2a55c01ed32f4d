/*
 * Translates ListType values to two-digit string codes and back, through a forward table and a
 * reverse dictionary inverted from it when the class initializes.
 */
namespace JaltaRen.Communication.Provider
{
    using System.Collections.Generic;
    using System.Linq;

    using JaltaRen.Communication.Common.EnumType;

    public class CM3ListTypeHelper
    {
        /// <summary>
        /// The codes are not contiguous: "02" and "06" have no entry, so neither can be produced or
        /// parsed.
        /// </summary>
        private static readonly Dictionary<ListType, string> _genericMapping = new Dictionary<ListType, string>
        {
            { ListType.RequestReturnInstructionInitiationRequest,  "00" },
            { ListType.CardNumberList,  "01" },
            { ListType.ListDataInquiry,  "03" },
            { ListType.EmergencyNumberList,  "04" },
            { ListType.WarningMailAddressList,  "05" },
            { ListType.ConditionOfCommunityMailMailAddressList,  "07" },
            { ListType.AccessFrequencyRestrictionResult,  "08" },
            { ListType.BlackListListDownloadRequest,  "09" },
            { ListType.WhiteListListDownloadRequest,  "10" },
            { ListType.BlackListFaceRecognitionDownloadRequest,  "11" },
            { ListType.IntPhoneCtrlMultiInqReq,  "12" },
            { ListType.FaceRecognitionMaintenance,  "13" },
        };

        /// <summary>
        /// Static fields initialize in textual order, so this line must follow the table it
        /// inverts; moved above it, ToDictionary would run on a null reference.
        /// </summary>
        private static readonly Dictionary<string, ListType> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(ListType type)
        {
            return _genericMapping[type];
        }

        public static ListType GetGenericType(string type)
        {
            // GetGenericType("06") finds no key and throws KeyNotFoundException.
            return _specificMapping[type];
        }
    }
}
