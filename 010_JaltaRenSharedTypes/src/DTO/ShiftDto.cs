using JaltaRen.SharedTypes.DTO_Resources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de troca de perfil
    /// </summary>
    public class ShiftDto
    {
        #region properties

        /// <summary>
        /// Identificador da troca de perfil
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Número da troca de perfil
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_NUMBER", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public int? Number { get; set; }

        /// <summary>
        /// Descrição da troca de perfil
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_DESCRIPTION", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public string Description { get; set; }

        /// <summary>
        /// Identificadores de Faixas de Horário da troca de perfil normal
        /// </summary>
        [Required]
        public IList<long> TimeSlots { get; set; }

        /// <summary>
        /// Data de início do horário em que as trocas de perfil serão zeradas
        /// </summary>
        [Required]
        public System.DateTime? TimeToZeroNumberOfAccesses { get; set; }

        #endregion
    }
}
