using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Push notification for one person. Id is nullable so a new notification can be sent without
    /// one. Status is not nullable, so when omitted it takes the enum's default member. The virtual
    /// members can be overridden by subclasses or proxies.
    /// </summary>
    public class AppNotificationDto
    {
        /// <summary>
        ///     Id da notificação.
        /// </summary>
        [Key]
        public long? Id { get; set; }

        /// <summary>
        ///     Id da pessoa que vai receber a notificação.
        /// </summary>
        [Required]
        public long? IdPerson { get; set; }

        /// <summary>
        ///     Mensagem da notificação.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public virtual string Message { get; set; }

        /// <summary>
        ///     Título da notificação.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public virtual string Title { get; set; }

        /// <summary>
        ///     Determina o estado da notificação que pode ser: Received (notificação recebida), Opened (notificação aberta),
        ///     ResponseSent (resposta da notificação enviada) e Error (erro).
        /// </summary>
        public virtual NotificationStatusEnum Status { get; set; }

        /// <summary>
        ///     Entrada de data.
        /// </summary>
        [Required]
        [DataType(DataType.DateTime, ErrorMessageResourceName = "MSG_DTO_INVALID_DATETIMEUPDATED", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public virtual DateTime? DatetimePersistence { get; set; }

        /// <summary>
        ///     Descrição da notificação.
        /// </summary>
        public virtual string Content { get; set; }
    }
}
