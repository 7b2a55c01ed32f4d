/*
 * Adds a template biometric format type to the identifier-bearing fingerprint inquiry.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class InquireFingerprintDataBaseNewFormatData : InquireFingerprintDataBaseData
    {
        public TemplateBiometricFormatTypeEnum TemplateBiometricFormatType { get; set; }
    }
}
