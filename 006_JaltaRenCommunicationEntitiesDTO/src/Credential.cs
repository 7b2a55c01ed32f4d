/*
 * Holds one credential record as settable properties, each tagged with a Field name string, and
 * has no logic of its own. Nullable DateTime and int properties mark values that may be absent.
 * The flag-named FL_BLOQUEADA and FL_PERMANENTE are typed as enums rather than bool, so an unset
 * value is the enum member with value 0.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class Credential : BaseEntity
    {
        #region Properties

        /// <summary>
        /// Id and CredencialNumber are decimal, and CredentialAccess, CredentialRule and
        /// PersonCredential refer to a credential through a decimal CredentialId paired with the
        /// same CD_CREDENCIAL name.
        /// </summary>
        [Field("CD_CREDENCIAL")]
        public decimal Id { get; set; }

        [Field("NU_CREDENCIAL")]
        public decimal CredencialNumber { get; set; }

        [Field("FL_BLOQUEADA")]
        public CredencialStatusTypeEnum CredentialStatus { get; set; }

        [Field("FL_PERMANENTE")]
        public DurationTypeEnum DurationType { get; set; }

        [Field("TP_TECNOLOGIA")]
        public TechnologyTypeEnum TechnologyType { get; set; }

        /// <summary>
        /// Both validity bounds are nullable, so either end can be null, which means no bound is
        /// stored for that side.
        /// </summary>
        [Field("DT_INICIO_VALIDADE")]
        public DateTime? ValidFrom { get; set; }

        [Field("DT_FIM_VALIDADE")]
        public DateTime? ValidTo { get; set; }

        [Field("TP_MASTER")]
        public MasterTypeEnum MasterType { get; set; }

        [Field("DS_SENHA")]
        public string Password { get; set; }

        [Field("CD_TIPO_CREDENCIAL")]
        public int CredentialTypeId { get; set; }

        [Field("TP_AUTENTICACAO")]
        public CredentialAuthenticationTypeEnum Authentication { get; set; }

        [Field("CD_AREA")]
        public int? CurrentAreaId { get; set; }

        [Field("FL_REENTRADA")]
        public bool AllowsReentry { get; set; }

        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }

        [Field("DT_ULTIMA_AUTORIZACAO_ACESSO")]
        public DateTime? LastAuthorizationDateTime { get; set; }

        [Field("CD_EQP_ULT_AUTORIZACAO_ACESSO")]
        public int? LastAuthorizationEquipmentId { get; set; }

        [Field("FL_DISPENSA_SENHA")]
        public bool DispensesPassword { get; set; }

        [Field("FL_CREDENCIAL_PUBLICA")]
        public bool IsPublicCredential { get; set; }

        [Field("CD_ESTRUTURA_ORGANIZACIONAL")]
        public long? OrganizationalStructureId { get; set; }

        [Field("NM_ESTRUTURA")]
        public string OrganizationalStructureName { get; set; }

        /// <summary>
        /// Nullable here, while PersonCredential pairs the same HR_RECOLHIMENTO_COFRE name with a
        /// non-nullable DateTime.
        /// </summary>
        [Field("HR_RECOLHIMENTO_COFRE")]
        public DateTime? TimeCollectInSafe { get; set; }

        [Field("NU_PORCENTAGEM_SORTEIO")]
        public short PercentageOfSortition { get; set; }

        [Field("DT_CREDENCIAL_SORTEADA")]
        public DateTime? DateTimeSortitionThisCredential { get; set; }

        #endregion
    }
}
