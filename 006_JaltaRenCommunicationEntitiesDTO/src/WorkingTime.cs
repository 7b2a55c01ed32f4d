namespace JaltaRen.Communication.Entities.DTO
{
    using JaltaRen.SharedTypes.Enums;
    using System;

    /// <summary>
    /// Registro que controla jornadas de trabalho
    /// </summary>
    public class WorkingTime : BaseEntity
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public WorkingTime() : base()
        {
        }

        /// <summary>
        /// Identificador da jornada
        /// </summary>
        [Field("CD_JORNADA")]
        public int Id { get; set; }

        /// <summary>
        /// Tipo de jornada
        /// </summary>
        [Field("TP_JORNADA")]
        public WorkingTimeTypeEnum WorkingTimeType { get; set; }

        /// <summary>
        /// Número de dias do periodo
        /// </summary>
        [Field("QT_DIAS_PERIODO")]
        public int NumberOfDaysPeriod { get; set; }

        /// <summary>
        /// Data inicio do periodo
        /// </summary>
        [Field("DT_INICIO_PERIODO")]
        public DateTime StartPeriod { get; set; }
    }
}
