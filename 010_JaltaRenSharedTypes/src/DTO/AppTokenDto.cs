using JaltaRen.SharedTypes.DTO_Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Push token registration for a person. IsExpired is a nullable bool so that Required fails on
    /// omission rather than defaulting to false. DatetimeUpdated covers both creation and refresh.
    /// </summary>
    public class AppTokenDto
    {
        /// <summary>
        ///     Id do AppToken.
        /// </summary>
        [Key]
        public long? Id { get; set; }

        /// <summary>
        ///     Id da pessoa associada.
        /// </summary>
        [Required]
        public long? IdPerson { get; set; }

        /// <summary>
        ///     Registra o token criado.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string TokenFCM { get; set; }

        /// <summary>
        ///     Registra a data de criação e atualização do token.
        /// </summary>
        [Required]
        [DataType(DataType.DateTime, ErrorMessageResourceName = "MSG_DTO_INVALID_DATETIMEUPDATED", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public DateTime? DatetimeUpdated { get; set; }

        /// <summary>
        ///     Identifica se o token está expirado.
        /// </summary>
        [Required]
        public bool? IsExpired { get; set; }
    }
}
