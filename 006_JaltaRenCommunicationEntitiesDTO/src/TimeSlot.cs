/*
 * A time slot with an id and From and To bounds, both held as full DateTime values rather than
 * TimeSpan.
 */
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TimeSlot : BaseEntity
    {
        #region Properties

        [Field("CD_FAIXA_HORARIA")]
        public int Id { get; set; }

        [Field("HR_FAIXA_DE")]
        public DateTime From { get; set; }

        [Field("HR_FAIXA_ATE")]
        public DateTime To { get; set; }

        #endregion
    }
}
