namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Links a person and an authorizer to a group. The same pair can appear once per GroupId.
    /// </summary>
    public class PersonAuthorizerGroup : BaseEntity
    {
        #region [Properties]

        /// <summary>
        /// Código da Pessoa
        /// </summary>
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        /// <summary>
        /// Código da Pessoa Autorizadora
        /// </summary>
        [Field("CD_PESSOA_AUTORIZADOR")]
        public long PersonAuthorizerId { get; set; }

        /// <summary>
        /// Código do Grupo Autorizador
        /// </summary>
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        #endregion
    }
}
