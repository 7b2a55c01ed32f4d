using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de consulta de Jornada de trabalho
    /// </summary>
    public class WorkingTimeGetDto
    {
        /// <summary>
        /// Identificador da Jornada de trabalho
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        /// <summary>
        /// Descrição da Jornada de trabalho
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Tipo da Jornada de trabalho
        /// Esquerda = 0
        /// Direita = 1   
        /// </summary>
        public WorkingTimeTypeEnum WorkingTimeType { get; set; }

        /// <summary>
        /// Número de dias de Jornada de trabalho
        /// </summary>
        public int NumberOfDaysPeriod { get; set; }

        /// <summary>
        /// Início do Período da Jornada de trabalho
        /// </summary>
        public System.DateTime? StartPeriod { get; set; }

        /// <summary>
        /// Lista de Horários da Jornada de trabalho 
        /// </summary>
        public IList<WorkingTimeShiftGetDto> WorkingTimeShifts { get; set; }
    }
}
