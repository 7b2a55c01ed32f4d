namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Acesso da Pessoa
    /// </summary>
    public class PersonAccessLog : BaseEntity
    {
        /// <summary>
        /// Número de matrícula da pessoa
        /// </summary>
        [Field("NU_MATRICULA")]
        public virtual string PersonRegistrationNumber { get; set; }

        /// <summary>
        /// Número do PIS da pessoa
        /// </summary>
        [Field("NU_PIS")]
        public virtual string PIS { get; set; }

        /// <summary>
        /// Código da estrutura organizacional da Pessoa
        /// </summary>
        [Field("CD_ESTRUTURA_ORGANIZACIONAL")]
        public virtual long OrganizationalStructureId { get; set; }
    }
}
