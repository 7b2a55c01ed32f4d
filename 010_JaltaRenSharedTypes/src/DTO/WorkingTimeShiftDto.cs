using JaltaRen.SharedTypes.DTO_Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de Horário da Jornada de trabalho
    /// </summary>
    [Serializable]
    public class WorkingTimeShiftDto
    {
        /// <summary>
        /// Identificador do Horário da Jornada de trabalho
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Número do Dia
        /// </summary>
        public int NumberDay { get; set; }

        /// <summary>
        /// Identificador da Troca de Perfil
        /// </summary>
        public int Shift { get; set; }
    }
}
