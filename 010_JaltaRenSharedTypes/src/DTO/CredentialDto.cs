using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Credential contract validated through DataAnnotations with localized messages. Nullable
    /// members let Required detect omitted values. AllowEmptyStrings true has no effect on these
    /// non-string enums. Number must fall between 1 and 1e20, a bound that fits within decimal; for
    /// example, 0 or a negative number fails with the "positive integers" message, although
    /// fractions are not rejected by Range. CredentialType must be at least 1.
    /// PercentageOfSortition accepts 0 to 99. StringLength limits Password to 8 characters and
    /// AlternativeCode to 100, while null or empty values pass, which disables the password. The
    /// validity dates and TimeCollectInSafe carry DataType hints that do not check the value, and
    /// ValidityBegin is not checked against ValidityEnd.
    /// </summary>
    public class CredentialDto
    {
        #region Properties

        /// <summary>
        /// Numero identificador, tem correlacao com enum Enums.CredentialTypeEnum
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_CREDENTIALTYPE), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Range(1, int.MaxValue)]
        public int? CredentialType { get; set; }

        /// <summary>
        /// Tipo de tecnologia da credencial
        /// </summary>
        [EnumDataType(typeof(TechnologyTypeEnum), ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_FIELD_TECHNOLOGYTYPE_INVALID), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Required(AllowEmptyStrings = true, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_TECHNOLOGYTYPE), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public TechnologyTypeEnum? TechnologyType { get; set; }

        /// <summary>
        /// Tipo de duracao da credencial
        /// </summary>
        [EnumDataType(typeof(DurationTypeEnum), ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_FIELD_DURATIONTYPE_INVALID), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Required(AllowEmptyStrings = true, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_DURATIONTYPE), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public DurationTypeEnum? DurationType { get; set; }

        /// <summary>
        /// Status da credencial
        /// </summary>
        [EnumDataType(typeof(CredencialStatusTypeEnum), ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_FIELD_CREDENTIALSTATUS_INVALID), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Required(AllowEmptyStrings = true, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_CREDENTIALSTATUS), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public CredencialStatusTypeEnum? CredentialStatus { get; set; }

        /// <summary>
        /// Tipo de master da credencial
        /// </summary>
        [EnumDataType(typeof(MasterTypeEnum), ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_FIELD_MASTERTYPE_INVALID), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Required(AllowEmptyStrings = true, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_MASTERTYPE), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public MasterTypeEnum? MasterType { get; set; }

        /// <summary>
        /// Numero da credencial
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_NUMBER), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Range(1d, 1e+20, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_MAXIMUM_SIZE_CREDENTIAL), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public decimal? Number { get; set; }

        /// <summary>
        /// Motivo de bloqueio da credencial
        /// </summary>
        public string BlockingReason { get; set; }

        /// <summary>
        /// Data de inicio de vigencia da credencial
        /// </summary>
        [DataType(DataType.Date, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_INVALID_VALIDITY_INI), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public DateTime? ValidityBegin { get; set; }

        /// <summary>
        /// Data de fim de vigencia da credencial
        /// </summary>
        [DataType(DataType.Date, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_INVALID_VALIDITY_END), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public DateTime? ValidityEnd { get; set; }

        /// <summary>
        /// Hora de coleta no cofre
        /// </summary>
        [DataType(DataType.Time)]
        public DateTime? TimeCollectInSafe { get; set; }

        /// <summary>
        /// Identificador de credencial pública
        /// </summary>
        public bool IsCredentialPublic { get; set; }

        /// <summary>
        /// Id da OS da entidade Credencial
        /// </summary>
        public long? OrganizationalStructure { get; set; }

        /// <summary>
        /// Identificador de supervisor de equipamento
        /// </summary>
        public bool IsEquipmentSupervisor { get; set; }

        /// <summary>
        /// Id do perfil de acesso da entidade Credencial
        /// </summary>
        public long? AccessProfile { get; set; }

        /// <summary>
        /// Identificador de reentrada
        /// </summary>
        public bool? CanReentry { get; set; }

        /// <summary>
        /// Indica se a credencial dispensa senha
        /// </summary>
        public bool? DispensesPassword { get; set; }

        /// <summary>
        /// Percentual de sorteio, podendo variar de 0 até 99
        /// </summary>
        [Range(0, 99, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_MAXIMUM_SIZE_SORTITION), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public short? PercentageOfSortition { get; set; }

        /// <summary>
        /// Senha da credencial
        /// </summary>
        [StringLength(8, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_MAXIMUM_SIZE_CRED_PASSWORD), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public string Password { get; set; }

        /// <summary>
        /// Código alternativo de liberação para controle, ou seja neste caso, está com finalidade para usar como senha de identificação para o controle de libearção de acesso o dono desta credencial.
        /// </summary>
        [StringLength(100, ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_MAXIMUM_SIZE_ALTERNATIVE_CODE), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public string AlternativeCode { get; set; }

        #endregion Properties
    }
}
