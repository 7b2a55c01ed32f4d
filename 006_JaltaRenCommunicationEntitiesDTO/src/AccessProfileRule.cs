/*
 * Describes one rule of an access profile for a group and area. It holds an access type, optional
 * working-time, shift and time-slot ids, an allowed access count, an authentication type, and
 * presence and absence notification settings.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessProfileRule : BaseEntity
    {
        [Field("CD_PERFIL_ACESSO_REGRA")]
        public long Id { get; set; }
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }
        [Field("CD_AREA")]
        public int AreaId { get; set; }
        [Field("TP_ACESSO")]
        public AccessProfileRuleTypeEnum AccessType { get; set; }
        [Field("CD_JORNADA")]
        public int? WorkingTimeId { get; set; }
        [Field("CD_TURNO")]
        public int? ShiftId { get; set; }
        [Field("CD_FAIXA_HORARIA")]
        public int? TimeSlotId { get; set; }
        [Field("QT_ACESSO_PERMITIDO")]
        public int MaxAccessCount { get; set; }
        [Field("TP_AUTENTICACAO")]
        public AccessAuthenticationTypeEnum AutenticationType { get; set; }
        [Field("FL_NOTIFICA_PRESENTE")]
        public bool IsNotificationPresent { get; set; }
        [Field("FL_NOTIFICA_AUSENTE")]
        public bool IsNotificationAbsent { get; set; }
        [Field("CD_JORNADA_NOTIFICA_AUSENTE")]
        public int? WorkingTimeIdForNotification { get; set; }
        /// <summary>
        /// TimeSlot and NotificationAbsentDateTime have no Field attribute, so they pair with no
        /// field name and must be set in code; TimeSlot starts as null.
        /// </summary>
        public TimeSlot TimeSlot { get; set; }
        public DateTime NotificationAbsentDateTime { get; set; }
    }
}
