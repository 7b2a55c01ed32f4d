/*
 * Holds a fingerprint template with its code, document number and biometric settings for use in
 * message payloads. As in the credential value object, setting Code also stores its decimal value
 * in dCode, falling back to 0 when conversion fails. The two constructors that take a template set
 * the quantity type to CD_PADRAO and the format type to CD_JALTAREN_2016. The parameterless one
 * leaves every enum at its zero value, and no constructor sets BiometricModuleType or either
 * fingerprint type.
 */
using JaltaRen.Communication.Common.EnumType;
using System;

namespace JaltaRen.Communication.Messages
{
    public class FingerprintVO
    {
        private string _Code;

        /// <summary>
        /// Written only by the Code setter within this class; setting it directly leaves Code
        /// unchanged.
        /// </summary>
        public decimal dCode { get; set; }
        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;

                try
                {
                    // Null yields 0; text that is not a number, or is out of decimal range, throws
                    // and is caught below, which also gives 0.
                    dCode = Convert.ToDecimal(_Code);
                }
                catch
                {
                    dCode = 0m;
                }
            }
        }

        public string Template { get; set; }

        public string DocumentNumber { get; set; }

        public SharedTypes.Enums.BiometricModuleTypeEnum BiometricModuleType { get; set; }
        public SharedTypes.Enums.FingerprintTypeEnum DefaultFingerprintType { get; set; }
        public SharedTypes.Enums.FingerprintTypeEnum AlternativeFingerprintType { get; set; }
        public SharedTypes.Enums.QuantityTemplateBiometricTypeEnum QuantityTemplateBiometricType { get; set; }
        public SharedTypes.Enums.TemplateBiometricFormatTypeEnum TemplateBiometricFormatType { get; set; }

        public FingerprintVO()
        {
        }

        public FingerprintVO(string code, string template)
        {
            this.Code = code;
            this.Template = template;
            this.QuantityTemplateBiometricType = SharedTypes.Enums.QuantityTemplateBiometricTypeEnum.CD_PADRAO;
            this.TemplateBiometricFormatType = SharedTypes.Enums.TemplateBiometricFormatTypeEnum.CD_JALTAREN_2016;
        }

        public FingerprintVO(string code, string template, string documentNumber)
        {
            this.Code = code;
            this.Template = template;
            this.DocumentNumber = documentNumber;
            this.QuantityTemplateBiometricType = SharedTypes.Enums.QuantityTemplateBiometricTypeEnum.CD_PADRAO;
            this.TemplateBiometricFormatType = SharedTypes.Enums.TemplateBiometricFormatTypeEnum.CD_JALTAREN_2016;
        }
    }
}
