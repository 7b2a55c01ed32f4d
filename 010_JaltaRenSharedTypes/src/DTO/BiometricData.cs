using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Biometric template contract. Finger fields are limited to 0 through 9 by both Range and
    /// EnumDataType. VisitorId stays 0 when the template belongs to a person. PeriodDoors may be
    /// null when omitted.
    /// </summary>
    [DataContract]
    public class BiometricData
    {
        /// <summary>
        /// A matricula
        /// </summary>
        [DataMember]
        public string identificationNumber { get; set; }

        /// <summary>
        /// O dedo que equivale ao template enviado.
        /// </summary>
        [DataMember]
        [EnumDataType(typeof(FingerprintTypeEnum))]
        [System.ComponentModel.DataAnnotations.Range(0, 9)]
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        /// <summary>
        /// Permitido que a pessoa informe um dedo alternativo
        /// </summary>
        [DataMember]
        [EnumDataType(typeof(FingerprintTypeEnum))]
        [System.ComponentModel.DataAnnotations.Range(0, 9)]
        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }

        /// <summary>
        /// O template em si.
        /// </summary>
        [DataMember]
        public string Template { get; set; }

        /// <summary>
        /// Se é biometria facial.
        /// </summary>
        [DataMember]
        public bool IsFace { get; set; }

        /// <summary>
        /// Identifica qual módulo de biometria.
        /// </summary>
        [DataMember]
        [EnumDataType(typeof(BiometricModuleTypeEnum))]
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }

        /// <summary>
        /// Id do visitante caso o template se refeira a ele.
        /// </summary>
        [DataMember]
        public long VisitorId { get; set; }

        /// <summary>
        /// Nome do visitante caso o template se refeira a ele.
        /// </summary>
        [DataMember]
        public string VisitorName { get; set; }

        /// <summary>
        /// Lista de equipamentos repectivas ao template.
        /// </summary>
        [DataMember]
        public List<PeriodDoorDto> PeriodDoors { get; set; }
    }
}
