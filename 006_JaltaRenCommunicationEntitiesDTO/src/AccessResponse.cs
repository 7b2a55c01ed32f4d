/*
 * Carries the answer produced for an access inquiry. It holds communication and access response
 * types, beep, display message, directions and fingerprint data. It also holds terminal number,
 * additional information, per-authorizer responses, origin and destination validation results and
 * restriction flags. It is a plain class, not a BaseEntity, and none of its properties carry Field
 * attributes.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessResponse
    {
        public CommunicationResponseTypeEnum CommunicationResponseType { get; set; }
        public AccessResponseType AccessResponseType { get; set; }
        public BeepType BeepType { get; set; }
        public string MessageToDisplay { get; set; }
        public AccessDirectionType? AccessDirectionType { get; set; }
        public AccessDirectionType? AccessDirectionAuthorizerType { get; set; }
        public bool StoreCard { get; set; }
        public string Code { get; set; }
        public string Password { get; set; }
        public FingerprintTypeEnum? FingerprintType { get; set; }
        public string Fingerprint { get; set; }
        public int TerminalNumber { get; set; }
        public bool RepeatInquireFingerprint { get; set; }
        public bool ResponseFingerprintInvalid { get; set; }
        /// <summary>
        /// The list is never initialized here, so it is null until a caller assigns one.
        /// </summary>
        public List<AccessResponseForAuthorizerType> AccessResponseForAuthorizerTypeList { get; set; }
        public ResponseAdditionalInformationType? ResponseAdditionalInformationType { get; set; }
        public int AdditionalInformationSize { get; set; }
        public string AdditionalInformationData { get; set; }
        public AccessValidationStatusTypeEnum InquireAccessEventType { get; set; }
        public AccessValidationStatusTypeEnum OriginValidationResultType { get; set; }
        public AccessValidationStatusTypeEnum DestinationValidationResultType { get; set;}
        /// <summary>
        /// These six origin and destination restriction flags, and CurrentAreaId, have counterparts
        /// of the same name and type in EndAccessCloudData, so values can be carried across by
        /// name.
        /// </summary>
        public bool ExistsOriginAccessProfileRestrictionControls { get; set; }
        public bool ExistsDestinationAccessProfileRestrictionControls { get; set; }
        public bool OriginAccessProfileRestrictionControlsTime { get; set; }
        public bool OriginAccessProfileRestrictionUpdateLastAccess { get; set; }
        public bool DestinationAccessProfileRestrictionControlsTime { get; set; }
        public bool DestinationAccessProfileRestrictionUpdateLastAccess { get; set; }
        public int CurrentAreaId { get; set; }
        public bool PersonIsAuthorizerExceptional { get; set; }
        public long RegistrationNumber { get; set; }
    }
}
