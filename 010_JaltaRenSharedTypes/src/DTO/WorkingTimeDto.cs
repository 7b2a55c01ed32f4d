using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto de transferência de dados referente a Jornada de trabalho
    /// </summary>
    public class WorkingTimeDto
    {
        /// <summary>
        /// Identificador da Jornada de trabalho
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Descrição da Jornada de trabalho
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Description { get; set; }

        /// <summary>
        /// Tipo da Jornada de trabalho
        /// Esquerda = 0
        /// Direita = 1   
        /// </summary>
        [Required]
        [EnumDataType(typeof(WorkingTimeTypeEnum))]
        public WorkingTimeTypeEnum WorkingTimeType { get; set; }

        /// <summary>
        /// Número de dias de Jornada de trabalho
        /// </summary>
        public int NumberOfDaysPeriod { get; set; }

        /// <summary>
        /// Início do Período da Jornada de trabalho
        /// </summary>
        [DataType(DataType.DateTime)]
        public System.DateTime? StartPeriod { get; set; }

        /// <summary>
        /// Lista de Horários da Jornada de trabalho 
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public IList<WorkingTimeShiftDto> WorkingTimeShifts { get; set; }
        
    }
}
