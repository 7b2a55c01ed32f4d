using JaltaRen.SharedTypes.DTO_Resources;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Classe que representa attributos de tipo de autorização
    /// </summary>
    public class AuthorizationTypeDto
    {
        /// <summary>
        /// Id da autorização, qual obtido a apartir do banco de dados
        /// </summary>
        public int Id { get; protected set; }
        /// <summary>
        /// Descrição da autorização
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(JaltaRenDtoResources.MSG_DTO_REQUIRED_DESCRIPTION), ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public string Description { get; set; }
    }
}
