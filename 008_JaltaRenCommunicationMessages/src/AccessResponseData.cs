/*
 * Carries the answer to an access request as a mutable set of properties.
 * AccessResponseExtendedData and AccessResponseNewFormatData derive from it, and
 * AccessResponse2Data copies its twelve properties.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class AccessResponseData : IMessageData
    {
        public AccessResponseType AccessResponseType { get; set; }

        public BeepType BeepType { get; set; }

        public string MessageToDisplay { get; set; }

        /// <summary>
        /// Nullable, as is FingerprintType, so a response can leave the direction unset.
        /// </summary>
        public AccessDirectionType? AccessDirectionType { get; set; }

        public bool StoreCard { get; set; }

        public string Code { get; set; }

        public string Password { get; set; }

        public FingerprintTypeEnum? FingerprintType { get; set; }

        public string Fingerprint { get; set; }

        public int TerminalNumber { get; set; }

        public bool RepeatInquireFingerprint { get; set; }

        public bool ResponseFingerprintInvalid { get; set; }
    }    
}
