namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade para faixa horária do CIO
    /// </summary>
    public class PeriodTimeSlot : BaseEntity
    {
        /// <summary>
        /// Código da faixa horária
        /// </summary>
        [Field("CD_EXPRESSAO")]
        public int Id { get; set; }

        /// <summary>
        /// Código da faixa horária do CIO
        /// </summary>
        [Field("CD_FAIXA_HORARIA_CIO")]
        public int TimeSlotCioId { get; set; }

        /// <summary>
        /// Número do dia
        /// </summary>
        [Field("NU_DIA")]
        public int DayNumber { get; set; }

        /// <summary>
        /// Número da faixa horária do CIO
        /// </summary>
        [Field("NU_FAIXA_HORARIA")]
        public int TimeSlotCioNumber { get; set; }
    }
}
