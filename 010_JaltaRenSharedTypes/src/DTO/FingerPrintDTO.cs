using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Both fingers and both templates are mandatory; an enrolment that has only one finger fails
    /// validation.
    /// </summary>
    [DataContract]
    public class FingerPrintDTO
    {
        /// <summary>
        /// Identificador da pessoa a qual está associada a digital
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_PERSONID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public long? PersonId { get; set; }

        /// <summary>
        /// Tipo padrão da digital informada
        /// </summary>
        [DataMember]
        [Required]
        [EnumDataType(typeof(FingerprintTypeEnum))]
        [Range(0, 9)]
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        /// <summary>
        /// Tipo alternativo da digital informada
        /// </summary>
        [DataMember]
        [Required]
        [EnumDataType(typeof(FingerprintTypeEnum))]
        [Range(0, 9)]
        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }

        /// <summary>
        /// Array de posições da digital padrão
        /// </summary>
        [DataMember]
        [Required]
        public short[] FingerPrintDefault { get; set; }

        /// <summary>
        /// Array de posições da digital alternativa
        /// </summary>
        [DataMember]
        [Required]
        public short[] FingerPrintAlternative { get; set; }
    }
}
