using JaltaRen.SharedTypes.DTO_Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de edição de múltipla pessoa
    /// </summary>
    public class MultiplePersonSituationDto
    {
        #region properties

        /// <summary>
        /// Situação
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_PERSONSITUATION", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public int? PersonSituation { get; set; }

        /// <summary>
        /// Data inicial
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_INITIAL_DATE", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [DataType(DataType.Date)]
        public DateTime? InitialDate { get; set; }

        /// <summary>
        /// Data final
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_FINAL_DATE", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        [DataType(DataType.Date)]
        public DateTime? FinalDate { get; set; }

        #endregion
    }
}
