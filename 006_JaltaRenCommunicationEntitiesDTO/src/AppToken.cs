/*
 * Stores a push token for a person with its last update time. IsExpired is an int rather than a
 * bool, so code compares its value as a number.
 */
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AppToken : BaseEntity
    {
        [Field("CD_TOKEN_FCM_APP")]
        public long Id { get; set; }
        [Field("CD_PESSOA")]
        public long PersonId { get; set; }
        [Field("DS_TOKEN_FCM")]
        public string TokenFCM { get; set; }
        [Field("DT_DATAHORA_ATUALIZACAO")]
        public DateTime DatetimeUpdated { get; set; }
        [Field("FL_EXPIRADO")]
        public int IsExpired { get; set; }
    }
}
