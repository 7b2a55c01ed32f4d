using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Work shift with the time of day at which access counters are reset.
    /// </summary>
    public class Shift : BaseEntity
    {
        /// <summary>
        /// Id do turno
        /// </summary>
        [Field("CD_TURNO")]
        public int ShiftId { get; set; }
        /// <summary>
        /// Descrição do turno
        /// </summary>
        [Field("DS_TURNO")]
        public string ShiftDescription { get; set; }

        /// <summary>
        /// A full DateTime holds a time-of-day column; treat only the time part as meaningful.
        /// </summary>
        [Field("HR_ZERA_QTD_ACESSO")]
        public DateTime AccessCounterInitTime { get; set; }
    }
}
