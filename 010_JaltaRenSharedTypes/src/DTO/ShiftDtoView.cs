using JaltaRen.SharedTypes.DTO_Resources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de visualização de trocas de perfil
    /// </summary>
    public class ShiftDtoView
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
        public int Number { get; set; }

        /// <summary>
        /// Descrição da troca de perfil
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Lista de Faixas de Horário da troca de perfil normal
        /// </summary>
        public IList<TimeSlotDto> TimeSlots { get; set; }

        /// <summary>
        /// Data de início do horário em que as trocas de perfil serão zeradas
        /// </summary>
        public System.DateTime TimeToZeroNumberOfAccesses { get; set; }

        #endregion
    }
}
