namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Registro de relacionamento de regra e visita
    /// É usado para controlar a quatidade de acesso por visita
    /// </summary>
    public class VisitRule : BaseEntity
    {
        #region [ Construtor ]

        /// <summary>
        /// Construtor
        /// </summary>
        public VisitRule() : base()
        {
        }

        /// <summary>
        /// Construtor alternativo
        /// </summary>
        /// <param name="accessProfileRuleId"></param>
        /// <param name="visitId"></param>
        public VisitRule(long accessProfileRuleId, long visitId) :
            this()
        {
            // Both identifiers together form the visit-rule pair whose access count this record
            // tracks.
            this.AccessProfileRuleId = accessProfileRuleId;
            this.VisitId = visitId;
            // A new pair always starts with no accesses counted. Zero is already the int default,
            // but setting it here keeps the starting count explicit.
            this.CurrentAccessCount = 0;
        }

        #endregion

        /// <summary>
        /// Identificador da regra de perfil de acesso
        /// </summary>
        [Field("CD_PERFIL_ACESSO_REGRA")]
        public long AccessProfileRuleId { get; set; }

        /// <summary>
        /// Identificador da visita
        /// </summary>
        [Field("CD_VISITA")]
        public long VisitId { get; set; }

        /// <summary>
        /// Quantidade o acesso atual
        /// </summary>
        [Field("QT_ACESSO_ATUAL")]
        public int CurrentAccessCount { get; set; }

    }
}
