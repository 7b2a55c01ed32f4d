/*
 * The first three members take implicit values 0 to 2, so CPF at 3 continues the sequence without
 * overlap.
 */
namespace JaltaRen.Communication.Common.EnumType
{
    public enum ResponseAdditionalInformationType
    {
        Fingerprint1To1SentToSoft,
        PasswordSentToSoft,
        CredentialSentToSoft,
        CPF = 3,
        InformationByteMessageType = 4,
        InformationMessageListType = 5,
        InformationWaitingType = 6,
        PANNumber = 7,
        PIN = 8
    }
}
