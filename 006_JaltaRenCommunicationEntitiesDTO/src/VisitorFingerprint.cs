namespace JaltaRen.Communication.Entities.DTO
{
    using System.Collections.Generic;
    using JaltaRen.SharedTypes.Enums;

    /// <summary>
    /// Registro de digital do visitante
    /// </summary>
    public class VisitorFingerprint : BaseEntity
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public VisitorFingerprint() : base()
        {
        }

        /// <summary>
        /// Identificador do visitante
        /// </summary>
        [Field("CD_VISITANTE")]
        public long VisitorId { get; set; }

        /// <summary>
        /// Identificador da agenda de sincronismo de digital para visitante
        /// </summary>
        [Field("CD_AGENDA_DIGITAL_VISITA")]
        public long ScheduleFingerprintVisitId { get; set; }

        /// <summary>
        /// Identificador da credencial
        /// </summary>
        [Field("CD_CREDENCIAL")]
        public long CredentialId { get; set; }

        /// <summary>
        /// Número do documento
        /// </summary>
        [Field("NU_DOCUMENTO")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Número da credencial
        /// </summary>
        [Field("NU_CREDENCIAL")]
        public decimal CredentialNumber { get; set; }

        /// <summary>
        /// Tipo de módulo biométrico
        /// </summary>
        [Field("TP_MODULO_BIOMETRICO")]
        public BiometricModuleTypeEnum BiometricModuleType { get; set; }

        /// <summary>
        /// Tipo de digital primeira opção
        /// </summary>
        [Field("TP_DIGITAL_PRIMEIRA_OPCAO")]
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        /// <summary>
        /// Tipo de digital segunda opção
        /// </summary>
        [Field("TP_DIGITAL_SEGUNDA_OPCAO")]
        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }

        /// <summary>
        /// Template da digital
        /// </summary>
        [Field("TX_TEMPLATE")]
        public string Template { get; set; }

        #region Facelight

        /// <summary>
        /// Template da face. Tamanho máximo 5 KBytes
        /// </summary>
        [Field("BN_FACE")]
        public byte[] TemplateFace { get; set; }

        /// <summary>
        /// Nome do visitante
        /// </summary>
        [Field("NM_VISITANTE")]
        public string VisitorName { get; set; }

        #endregion

        /// <summary>
        /// Dias e horários de permissão para utilizar cada portas or leitora
        /// </summary>
        public List<PeriodDoor> PeriodDoors { get; set; }

        /// <summary>
        /// Código do perfil de acesso.
        /// </summary>
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }
    }
}
