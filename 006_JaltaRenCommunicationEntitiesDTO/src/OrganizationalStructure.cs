namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Estrutura Organizacional
    /// </summary>
    public class OrganizationalStructure : BaseEntity
    {
        /// <summary>
        /// Código da área/empresa
        /// </summary>
        [Field("CD_ESTRUTURA_ORGANIZACIONAL")]
        public long Id { get; set; }

        /// <summary>
        /// Número da área/empresa
        /// </summary>
        [Field("NU_ESTRUTURA")]
        public string Number { get; set; }

        /// <summary>
        /// Nome da área/empresa
        /// </summary>
        [Field("NM_ESTRUTURA")]
        public string Description { get; set; }

        /// <summary>
        /// Tipo da linha (área/empresa)
        /// </summary>
        [Field("TP_ESTRUTURA")]
        public string Type { get; set; }
        
        /// <summary>
        /// Cadastro de empregador de construção civil
        /// </summary>
        [Field("DS_CEI")]
        public string CEI { get; set; }
        
        /// <summary>
        /// Cadastro nacional de pessoa jurídica
        /// </summary>
        [Field("NU_CNPJ")]
        public string CNPJ { get; set; }
    }
}
