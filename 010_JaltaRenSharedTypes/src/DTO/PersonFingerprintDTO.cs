/*
 * Carries a person's biometric data: a sensor template as text, a face template as bytes, the
 * biometric module and two fingerprint-type values.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    public class PersonFingerprintDTO {
        /// <summary>
        /// Id can be set only inside this class or a subclass.
        /// </summary>
        public long Id { get; protected set; }
        [Required(ErrorMessageResourceType = typeof(JaltaRenDtoResources), ErrorMessageResourceName = "MSG_DTO_REQUIRED_PERSONID")]
        public long? PersonId { get; set; }
        public string TemplateSensor { get; set; }
        public byte[] TemplateFaceSensor { get; set; }
        /// <summary>
        /// Both attributes apply: null fails Required, and a number outside the enum fails
        /// EnumDataType.
        /// </summary>
        [Required]
        [EnumDataType(typeof(BiometricModuleTypeEnum))]
        public BiometricModuleTypeEnum? BiometricModule { get; set; }
        [EnumDataType(typeof(FingerprintTypeEnum))]
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }
        [EnumDataType(typeof(FingerprintTypeEnum))]
        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }

        public PersonFingerprintDTO() { }
    }
}
