/*
 * Adds a template biometric format type to the plain fingerprint inquiry, without the identifier
 * fields.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class InquireFingerprintNewFormatData : InquireFingerprintData
    {
        public TemplateBiometricFormatTypeEnum TemplateBiometricFormatType { get; set; }
    }
}
