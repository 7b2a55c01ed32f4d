/*
 * Records when a person was notified as authorizer for a group, area and time slot; the class has
 * no id field of its own.
 */
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AuthorizerNotifier : BaseEntity
    {
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }
        [Field("CD_AREA")]
        public int AreaId { get; set; }
        [Field("CD_FAIXA_HORARIA")]
        public int TimeSlotId { get; set; }
        [Field("DT_NOTIFICACAO")]
        public DateTime NotifierDatetime { get; set; }
    }
}
