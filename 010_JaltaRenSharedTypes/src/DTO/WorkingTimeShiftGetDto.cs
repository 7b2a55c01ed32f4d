using System;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Objeto DTO de consulta de Horário da Jornada de trabalho
    /// </summary>
    [Serializable]
    public class WorkingTimeShiftGetDto
    {
        /// <summary>
        /// Identificador do Horário da Jornada de trabalho
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        /// <summary>
        /// Número do Dia
        /// </summary>
        public int NumberDay { get; set; }

        /// <summary>
        /// DtoView da Troca de Perfil
        /// </summary>
        public ShiftDtoView Shift { get; set; }
    }
}
