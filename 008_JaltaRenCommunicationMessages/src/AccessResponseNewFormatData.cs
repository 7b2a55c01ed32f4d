/*
 * Adds the biometric template format and template quantity to the inherited access response
 * fields.
 */
using JaltaRen.SharedTypes.Enums;
namespace JaltaRen.Communication.Messages
{
    public class AccessResponseNewFormatData : AccessResponseData
    {
        public TemplateBiometricFormatTypeEnum TemplateBiometricFormatType { get; set; }

        public QuantityTemplateBiometricTypeEnum QuantityTemplateBiometricType { get; set; }
    }
}
