/*
 * Adds the biometric template format and template quantity to the fingerprint data it extends.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class FingerprintNewFormatData : FingerprintData
    {
        public TemplateBiometricFormatTypeEnum TemplateBiometricFormatType { get; set; }

        public QuantityTemplateBiometricTypeEnum QuantityTemplateBiometricType { get; set; }
    }
}
