/*
 * Extends Person with two notification types, one for presence and one for absence, so it carries
 * every Person field as well.
 */
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class PersonNotifier : Person
    {
        [Field("TP_NOTIFICA_PRESENTE")]
        public NotificationType NotificationPresentType { get; set; }

        [Field("TP_NOTIFICA_AUSENTE")]
        public NotificationType NotificationAbsentType { get; set; }
    }
}
