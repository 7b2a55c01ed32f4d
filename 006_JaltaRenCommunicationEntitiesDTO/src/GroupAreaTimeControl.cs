namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade que representa os grupos de áreas para o controle de tempo
    /// </summary>
    public class GroupAreaTimeControl : BaseEntity
    {
        /// <summary>
        /// Identificador da restrição do perfil de acesso
        /// </summary>
        [Field("CD_PERFIL_ACESSO_RESTRICAO")]
        public long AccessProfileRestrictionId { get; set; }

        /// <summary>
        /// Identificador do grupo controlado
        /// </summary>
        [Field("CD_GRUPO_CONTROLADO")]
        public int ControlledGroupId { get; set; }

        /// <summary>
        /// Identificador da área controlada
        /// </summary>
        [Field("CD_AREA_CONTROLADA")]
        public int ControlledAreaId { get; set; }
    }
}
