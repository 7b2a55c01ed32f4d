namespace JaltaRen.Communication.Entities.DTO
{
    using JaltaRen.SharedTypes.Enums;
    using System;

    /// <summary>
    /// Registro de um visitante
    /// </summary>
    public class Visitor : BaseEntity
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public Visitor() : base()
        {
        }

        /// <summary>
        /// Visit code, kept apart from VisitorId, so one visitor can appear in several records, one
        /// per visit.
        /// </summary>
        [Field("CD_VISITA")]
        public long VisitId { get; set; }

        /// <summary>
        /// Nome do visitante
        /// </summary>
        [Field("NM_VISITANTE")]
        public string Name { get; set; }

        /// <summary>
        /// Código do visitante
        /// </summary>
        [Field("CD_VISITANTE")]
        public long VisitorId { get; set; }

        /// <summary>
        /// Indicador de visitante bloqueado
        /// </summary>
        [Field("FL_BLOQUEADA")]
        public bool IsBlocked { get; set; }

        /// <summary>
        /// Identificador da credencial do visitante
        /// </summary>
        [Field("CD_CREDENCIAL")]
        public decimal CredentialId { get; set; }

        /// <summary>
        /// Data de início de validade da credencial
        /// </summary>
        [Field("DT_INICIO_VALIDADE_CREDENCIAL")]
        public DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Data de término de validade da credencial
        /// </summary>
        [Field("DT_FIM_VALIDADE_CREDENCIAL")]
        public DateTime? ValidTo { get; set; }

        /// <summary>
        /// Identificador do perfil de acesso associado ao visitante
        /// </summary>
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }

        /// <summary>
        /// Indica se a credencial est[a disponivel
        /// </summary>
        [Field("DT_BAIXA_CREDENCIAL")]
        public DateTime? IsCredentialAvailable { get; set; }

        /// <summary>
        /// Tipo de validade da credencial temporária
        /// </summary>
        [Field("TP_VALIDADE")]
        public ValidityEnum ExpirationType { get; set; }

        /// <summary>
        /// Column for the organizational structure; the matching name comes in
        /// OrganizationalStructureName below.
        /// </summary>
        [Field("CD_ESTRUTURA_ORGANIZACIONAL")]
        public long OrganizationalStructureId { get; set; }

        [Field("NM_ESTRUTURA")]
        public string OrganizationalStructureName { get; set; }

        [Field("NM_CONTATO")]
        public string ContactName { get; set; }

        /// <summary>
        /// Nullable, unlike the other identifiers, so a visitor record can exist with no contact
        /// person stored.
        /// </summary>
        [Field("CD_PESSOA_CONTATO")]
        public long? ContactId { get; set; }

        /// <summary>
        /// The four extra fields map TX_CAMPO1 to TX_CAMPO4 in order; keep the numbering aligned if
        /// columns change.
        /// </summary>
        [Field("TX_CAMPO1")]
        public string ExtraField01 { get; set; }

        [Field("TX_CAMPO2")]
        public string ExtraField02 { get; set; }

        [Field("TX_CAMPO3")]
        public string ExtraField03 { get; set; }

        [Field("TX_CAMPO4")]
        public string ExtraField04 { get; set; }

        [Field("NU_DOCUMENTO")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Stored as short, matching the percentage column; both sortition percentages share this
        /// type.
        /// </summary>
        [Field("NU_PORCENTAGEM_SORTEIO")]
        public short PercentageOfSortition { get; set; }

        /// <summary>
        /// Separate from PercentageOfSortition, which maps a different column.
        /// </summary>
        [Field("NU_PORCENTAGEM_SORTEIO_VISITA")]
        public short PercentageOfSortitionInVisit { get; set; }

        /// <summary>
        /// Null when the column has no value for this visitor.
        /// </summary>
        [Field("DT_VISITANTE_SORTEADO")]
        public DateTime? DateTimeSortitionThisVisitor { get; set; }

        [Field("NM_EMPRESA")]
        public string VisitorCompany { get; set; }

        /// <summary>
        /// Raw photo bytes from BN_FOTO; may be null when no photo is stored, so check before use.
        /// </summary>
        [Field("BN_FOTO")]
        public byte[] Photo { get; set; }
    }
}
