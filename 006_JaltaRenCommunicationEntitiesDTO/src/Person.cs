/*
 * Carries one person's access data as read from stored fields. It covers identity and documents,
 * access situation, blocking flags, last authorization, current area and used credential,
 * credential validity and safe collection times. It also holds the access profile and group,
 * passwords and biometric waivers, organizational structure, ten free text fields, contact data,
 * sortition settings, a photo and a vehicle plate. Every property except IsBlocked is paired with
 * a named field through its Field attribute, and PersonNotifier inherits all of them.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Classe que representa uma pessoa no banco de dados.
    /// </summary>
    public class Person : BaseEntity
    {
        [Field("CD_PESSOA")]
        public long Id { get; set; }

        [Field("NU_MATRICULA")]
        public long RegistrationNumber { get; set; }

        [Field("NM_PESSOA")]
        public string Name { get; set; }

        [Field("TP_ACESSO")]
        public AccessSituationTypeEnum SituationType { get; set; }

        [Field("CD_SITUACAO_PESSOA")]
        public int SituationCode { get; set; }

        [Field("DS_SITUACAO_PESSOA")]
        public string SituationDescription { get; set; }

        /// <summary>
        /// The person-off period is two nullable dates, so either bound can be null independently
        /// of the other.
        /// </summary>
        [Field("PESFO_DTINICIAL")]
        public DateTime? PersonOffDateBegin { get; set; }

        [Field("PESFO_DTFINAL")]
        public DateTime? PersonOffDateEnd { get; set; }

        [Field("NU_PIS")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// DocumentNumber1 and CPF below both name NU_CPF, so both are paired with the same field,
        /// and a change to that field name has to be made in both places.
        /// </summary>
        [Field("NU_CPF")]
        public string DocumentNumber1 { get; set; }

        /// <summary>
        /// IsBlocked has no Field attribute, so it is not filled from a named field and stays false
        /// until code sets it.
        /// </summary>
        public bool IsBlocked { get; set; }

        [Field("FL_BLOQ_POR_PROVISORIO")]
        public bool IsBlockedByProvisionalCredential { get; set; }

        [Field("FL_REQUER_AUTORIZADOR")]
        public bool RequiresAuthorizer { get; set; }

        [Field("CD_EQP_ULT_AUTORIZACAO_ACESSO")]
        public int? LastAuthorizationEquipmentId { get; set; }

        [Field("FL_AUTORIZADOR_EXCEPCIONAL")]
        public bool IsAuthorizerExceptional { get; set; }

        [Field("DT_ULTIMA_AUTORIZACAO_ACESSO")]
        public DateTime? LastAuthorizationDateTime { get; set; }

        [Field("TP_MASTER")]
        public MasterTypeEnum MasterType { get; set; }

        [Field("FL_QUEBRA_SEQUENCIA")]
        public bool AllowsSequenceBreak { get; set; }

        [Field("CD_AREA")]
        public int? CurrentAreaId { get; set; }

        /// <summary>
        /// UsedCredential is a nullable decimal, whereas REPCredential and FACECredential below are
        /// non-nullable and read as 0 when unset.
        /// </summary>
        [Field("CD_CREDENCIAL")]
        public decimal? UsedCredential { get; set; }

        [Field("FL_REENTRADA")]
        public bool AllowsReentry { get; set; }

        /// <summary>
        /// CredentialValidFrom is non-nullable while CredentialValidTo is nullable. A credential
        /// therefore always has a start date, DateTime.MinValue if unset, but may have no end date.
        /// </summary>
        [Field("DT_INICIO")]
        public DateTime CredentialValidFrom { get; set; }

        [Field("DT_FIM")]
        public DateTime? CredentialValidTo { get; set; }

        [Field("HR_RECOLHIMENTO_COFRE")]
        public DateTime? TimeCollectInSafe { get; set; }

        [Field("DT_RECOLHE_FIM_VALIDADE")]
        public DateTime? TimeCollectCredentialPermanentInSafe { get; set; }

        [Field("TP_CONDICAO_SITUACAO")]
        public MultiSituationGrantRuleTypeTypeEnum MultiSituationGrantRuleType { get; set; }

        /// <summary>
        /// AccessProfileId is a non-nullable long while PersonGroupId is a nullable int, so every
        /// person carries a profile id (0 if unset) but may have no group.
        /// </summary>
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }

        [Field("CD_GRUPO_PESSOA")]
        public int? PersonGroupId { get; set; }

        [Field("DS_SENHA")]
        public string Password { get; set; }

        [Field("DS_SENHA_INBIO")]
        public string PasswordInBio { get; set; }

        [Field("FL_DISPENSA_SENHA")]
        public bool DispensesPassword { get; set; }

        [Field("FL_DISPENSA_DIGITAL")]
        public bool DispensesFingerprint { get; set; }

        [Field("CD_ESTRUTURA_ORGANIZACIONAL")]
        public long OrganizationalStructureId { get; set; }

        [Field("NM_ESTRUTURA")]
        public string OrganizationalStructureName { get; set; }

        [Field("NU_RAMAL")]
        public string PhoneExtension { get; set; }
    
        [Field("CD_CREDENCIAL_REP")]
        public decimal REPCredential { get; set; }

        [Field("CD_CREDENCIAL_FACE")]
        public decimal FACECredential { get; set; }

        [Field("CD_ESTRUTURA_ORG_EMPRESA")]
        public long CompanyOrgStrucId { get; set; }

        /// <summary>
        /// ExtraField01 to ExtraField10 follow one pattern, each string paired in order with
        /// TX_CAMPO01 to TX_CAMPO10.
        /// </summary>
        [Field("TX_CAMPO01")]
        public string ExtraField01 { get; set; }

        [Field("TX_CAMPO02")]
        public string ExtraField02 { get; set; }

        [Field("TX_CAMPO03")]
        public string ExtraField03 { get; set; }

        [Field("TX_CAMPO04")]
        public string ExtraField04 { get; set; }

        [Field("TX_CAMPO05")]
        public string ExtraField05 { get; set; }

        [Field("TX_CAMPO06")]
        public string ExtraField06 { get; set; }

        [Field("TX_CAMPO07")]
        public string ExtraField07 { get; set; }

        [Field("TX_CAMPO08")]
        public string ExtraField08 { get; set; }

        [Field("TX_CAMPO09")]
        public string ExtraField09 { get; set; }

        [Field("TX_CAMPO10")]
        public string ExtraField10 { get; set; }

        [Field("NU_CELULAR")]
        public string CellPhoneNumber { get; set; }

        [Field("DS_EMAIL")]
        public string Email { get; set; }

        /// <summary>
        /// A short. Together with the two nullable dates that follow, it makes up the person's
        /// sortition settings.
        /// </summary>
        [Field("NU_PORCENTAGEM_SORTEIO")]
        public short PercentageOfSortition { get; set; }

        [Field("DT_PESSOA_SORTEADA")]
        public DateTime? DateTimeSortitionThisPerson { get; set; }

        [Field("DT_PES_TEMPO_TOL_NOVO_SORTEIO")]
        public DateTime? ToleranceTimeForSortition { get; set; }

        [Field("NU_CPF")]
        public string CPF { get; set; }

        [Field("NU_RG")]
        public string RG { get; set; }

        /// <summary>
        /// Raw image bytes; the array is null when unset.
        /// </summary>
        [Field("BN_FOTO")]
        public byte[] Photo { get; set; }

        [Field("NU_PLACA")]
        public string VehiclePlate { get; set; }
    }
}
