using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{


    /// <summary>
    /// Objeto de transferência de dados referente as digitais do visitante
    /// </summary>
    public class VisitorFingerprintDTO
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; protected set; }

        /// <summary>
        /// Id Pessoa Visitante
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_VISITORID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public long? VisitorId { get; set; }

        /// <summary>
        /// Template do Digital Sensor EUSIP
        /// </summary>
        public string TemplateSensor { get; set; }

        /// <summary>
        /// Template do Digital Sensor REP
        /// </summary>
        public byte[] TemplateFaceSensor { get; set; }

        /// <summary>
        /// Modulo das Digitais
        /// </summary>
        [EnumDataType(typeof(BiometricModuleTypeEnum))]
        [Required]
        public BiometricModuleTypeEnum? BiometricModule { get; set; }

        /// <summary>
        /// Digital Padrão
        /// </summary>
        [EnumDataType(typeof(FingerprintTypeEnum))]
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        /// <summary>
        /// Digital Alternativa
        /// </summary>
        [EnumDataType(typeof(FingerprintTypeEnum))]
        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }
    }
}
