namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade que representa os grupos de áreas para a precedência de restrição do visitante
    /// </summary>
    public class GroupAreaForRestrictionPrecedenceVisitor : BaseEntity
    {
        /// <summary>
        /// Identificador do perfil de acesso precedência do visitante
        /// </summary>
        [Field("CD_PERFIL_ACESSO_PRECEDE_VISIT")]
        public long AccessProfilePrecedenceId { get; set; }

        /// <summary>
        /// Identificador do grupo
        /// </summary>
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        /// <summary>
        /// Identificador da área
        /// </summary>
        [Field("CD_AREA")]
        public int AreaId { get; set; }
    }
}
