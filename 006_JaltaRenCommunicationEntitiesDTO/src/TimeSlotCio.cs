/*
 * Defines one numbered time slot with a description and up to six begin and end pairs. Only the
 * first pair is non-nullable and pairs two to six are nullable. A record with one range therefore
 * holds values in TimeSlot1Begin and TimeSlot1End and nulls in the rest.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class TimeSlotCio : BaseEntity
    {
        /// <summary>
        /// Id da CIO Interna e externa
        /// </summary>
        [Field("CD_FAIXA_HORARIA_CIO")]
        public int Id { get; set; }

        [Field("NU_FAIXA_HORARIA")]
        public int TimeSlotNumber { get; set; }

        /// <summary>
        /// Descrição da CIO interna e externa
        /// </summary>
        [Field("DS_FAIXA_HORARIA")]
        public string TimeSlotDescription { get; set; }

        [Field("HR_FAIXA_DE1")]
        public DateTime TimeSlot1Begin { get; set; }

        [Field("HR_FAIXA_ATE1")]
        public DateTime TimeSlot1End { get; set; }

        /// <summary>
        /// Each later begin and end is nullable on its own, so code reading a pair has to handle
        /// one side being null while the other is set.
        /// </summary>
        [Field("HR_FAIXA_DE2")]
        public DateTime? TimeSlot2Begin { get; set; }

        [Field("HR_FAIXA_ATE2")]
        public DateTime? TimeSlot2End { get; set; }

        [Field("HR_FAIXA_DE3")]
        public DateTime? TimeSlot3Begin { get; set; }

        [Field("HR_FAIXA_ATE3")]
        public DateTime? TimeSlot3End { get; set; }

        [Field("HR_FAIXA_DE4")]
        public DateTime? TimeSlot4Begin { get; set; }

        [Field("HR_FAIXA_ATE4")]
        public DateTime? TimeSlot4End { get; set; }

        [Field("HR_FAIXA_DE5")]
        public DateTime? TimeSlot5Begin { get; set; }

        [Field("HR_FAIXA_ATE5")]
        public DateTime? TimeSlot5End { get; set; }

        [Field("HR_FAIXA_DE6")]
        public DateTime? TimeSlot6Begin { get; set; }

        [Field("HR_FAIXA_ATE6")]
        public DateTime? TimeSlot6End { get; set; }
    }
}
