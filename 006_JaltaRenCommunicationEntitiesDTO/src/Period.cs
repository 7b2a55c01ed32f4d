using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade para período
    /// </summary>
    public class Period : BaseEntity
    {
        /// <summary>
        /// Código do período
        /// </summary>
        [Field("CD_PERIODO")]
        public int Id { get; set; }

        /// <summary>
        /// Número do período
        /// </summary>
        [Field("NU_PERIODO")]
        public int PeriodNumber { get; set; }

        /// <summary>
        /// Descrição do período
        /// </summary>
        [Field("DS_PERIODO")]
        public string PeriodDescription { get; set; }

        /// <summary>
        /// Tipo de tabela do período
        /// </summary>
        [Field("TP_PERIODO")]
        public PeriodTableTypeEnum PeriodTableType { get; set; }

        /// <summary>
        /// Quantidade de dias do período
        /// </summary>
        [Field("QT_DIAS_PERIODO")]
        public int? DaysQuantityOfPeriod { get; set; }

        /// <summary>
        /// Data de início de contagem período
        /// </summary>
        [Field("DT_INICIO_PERIODO")]
        public DateTime? DateTimeOfPeriodBegin { get; set; }
    }
}
