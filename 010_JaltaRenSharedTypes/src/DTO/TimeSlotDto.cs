using JaltaRen.SharedTypes.DTO_Resources;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto de troca de dados de faixa de horário
    /// </summary>
    public class TimeSlotDto
    {
        #region properties

        /// <summary>
        /// Identificador da faixa de horário
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Número da faixa de horário
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_NUMBER", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public int? Number { get; set; }

        /// <summary>
        /// Horário incial da faixa de horário
        /// </summary>
        [Required]
        public System.DateTime? InitialTimeSlot { get; set; }

        /// <summary>
        /// Horário final da faixa de horário
        /// </summary>
        [Required]
        public System.DateTime? FinalTimeSlot { get; set; }

        #endregion
    }
}
