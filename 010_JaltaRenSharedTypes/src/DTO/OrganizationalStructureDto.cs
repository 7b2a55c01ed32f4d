using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto de transferência de dados referente a Parceria Comercial
    /// </summary>
    public class OrganizationalStructureDto
    {
        #region properties

        /// <summary>
        /// Identificador da parceria comercial
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        /// Número da Parceria Comercial
        /// </summary>
        [Required]
        public string Number { get; set; }

        /// <summary>
        /// Nome da parceria comercial
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// CNPJ da parceria comercial
        /// </summary>
        [Required]
        public long? CNPJ { get; set; }

        /// <summary>
        /// Razão Social da parceria Comercial
        /// </summary>
        public string CorporateName { get; set; }

        /// <summary>
        /// CEI da parceria comercial
        /// </summary>
        public string CEI { get; set; }

        /// <summary>
        /// Tipo da estrutura (0 = Serviço, 1 = Condomínio)
        /// </summary>
        [Attributes.SwaggerExclude("PUT")]
        [EnumDataType(typeof(OrganizationalStructureDtoTypeEnum), ErrorMessageResourceName = "MSG_FIELD_STRUCTURETYPE_INVALID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Range(0, 1, ErrorMessageResourceName = "MSG_MAXIMUM_SIZE_STRUCTURETYPE", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_STRUCTURETYPE", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public OrganizationalStructureDtoTypeEnum? StructureType { get; set; }
        /// <summary>
        /// Identificador de estrutura pai
        /// </summary>
        [Attributes.SwaggerExclude("PUT")]
        public long? ParentStructure { get; set; }
        /// <summary>
        /// Logo da estrutura
        /// </summary>
        public byte[] Logo { get; set; }

        #endregion
    }
}
