/*
 * Requests a fingerprint list selected by a credential status and a fingerprint status, both plain
 * enum values.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class RequestListOfFingerprintsData : IMessageData
    {
        public CredencialStatusTypeEnum CredencialStatusEnum { get; set; }

        public FingerprintStatusType FingerprintStatusType { get; set; }
    }
}
