/*
 * Describes one area: its number and description, capacity control with an optional capacity and
 * current count, and boolean flags for update, blocking, reentry, sequence break, group counting,
 * credential retention, origin status and authorizer requirement. It also carries an offline
 * equipment count and a group description.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class Area : BaseEntity
    {
        [Field("CD_AREA")]
        public int Id { get; set; }
        [Field("NU_AREA")]
        public int Number { get; set; }
        [Field("DS_AREA")]
        public string Description { get; set; }
        [Field("FL_CONTROLA_CAPACIDADE")]
        public bool ControlsCapacity { get; set; }
        /// <summary>
        /// Capacity and CurrentCount are both nullable, so any comparison between them must handle
        /// null.
        /// </summary>
        [Field("NU_CAPACIDADE")]
        public int? Capacity { get; set; }
        [Field("FL_ATUALIZA_AREA")]
        public bool AllowsUpdate { get; set; }
        [Field("FL_BLOQUEADA")]
        public bool IsBlocked { get; set; }
        [Field("FL_REENTRADA")]
        public bool AllowsReentry { get; set; }
        [Field("FL_QUEBRA_SEQUENCIA")]
        public bool AllowsSequenceBreak { get; set; }
        [Field("FL_QTD_GRUPO")]
        public bool ControlsPeopleGroup { get; set; }
        [Field("FL_BAIXA_CRED_PROV")]
        public bool RetainsProvisionalCredential { get; set; }
        [Field("NU_OCUPACAO_ATUAL")]
        public int? CurrentCount { get; set; }
        [Field("QT_EQUIPAMENTO_OFFLINE")]
        public int OfflineEquipmentCount { get; set; }
        [Field("FL_AREA_ORIGEM")]
        public bool IsOriginArea { get; set; }
        [Field("DS_GRUPO")]
        public string GroupDescription { get; set; }
        [Field("FL_REQUER_AUTORIZADOR")]
        public bool RequiresAuthorizer { get; set; }
        [Field("FL_BAIXA_CRED_CREDENCIAL")]
        public bool RetainsCredCredential { get; set; }
        [Field("FL_BAIXA_CRED_VISITANTE")]
        public bool RetainsVisitCredential { get; set; }
    }
}
