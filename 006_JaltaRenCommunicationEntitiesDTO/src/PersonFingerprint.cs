/*
 * Holds one person's biometric enrollment. It stores the biometric and facial module types, a
 * default and an alternative finger, the fingerprint template as text and the face template as
 * bytes. It also carries the credential number, registration number, name, document number and
 * password, each paired with a named field.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Digital de uma determinada pessoa.
    /// </summary>
    public class PersonFingerprint : BaseEntity
    {
        [Field("CD_DIGITAL_PESSOA")]
        public long PersonFingerprintId { get; set; }

        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        [Field("NU_PIS")]
        public string DocumentNumber { get; set; }

        [Field("TP_MODULO_BIOMETRICO")]
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }

        [Field("TP_MODULO_FACIAL")]
        public FacialModuleTypeEnum FacialModuleType { get; set; }

        /// <summary>
        /// The default and alternative fingers are both non-nullable enums, so an unset one reads
        /// as the enum's zero value.
        /// </summary>
        [Field("TP_DEDO_1")]
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        [Field("TP_DEDO_2")]
        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }

        [Field("TX_TEMPLATE")]
        public string Template { get; set; }

        [Field("BN_FACE")]
        public Byte[] TemplateFace { get; set; }

        [Field("NU_CREDENCIAL")]
        public string CredencialNumber { get; set; }

        [Field("NU_MATRICULA")]
        public long RegistrationNumber { get; set; }

        [Field("NM_PESSOA")]
        public string Name { get; set; }

        [Field("DS_SENHA")]
        public string Password { get; set; }
    }
}
