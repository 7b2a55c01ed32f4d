namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Registro que associa turnos em jornada de trabalho
    /// </summary>
    public class WorkingTimeShift : BaseEntity
    {
        /// <summary>
        /// Colntrutor
        /// </summary>
        public WorkingTimeShift() : base()
        {
        }

        /// <summary>
        /// Identificador do relacionamento da lista de jornada de trabalho
        /// </summary>
        [Field("CD_JORNADA_DIA")]
        public int Id { get; set; }

        /// <summary>
        /// Número do dia da semana
        /// </summary>
        [Field("NU_DIA")]
        public int NumberDay { get; set; }

        /// <summary>
        /// Identificado do turno
        /// </summary>
        [Field("CD_TURNO")]
        public int ShiftId { get; set; }

        /// <summary>
        /// Identificador da jornada
        /// </summary>
        [Field("CD_JORNADA")]
        public int WorkingTimeId { get; set; }
    }
}
