using JaltaRen.SharedTypes.DTO_Resources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Request for a clock-record export from selected equipment. Equipments is a concrete List,
    /// unlike the IList used by ExportAccessLogDTO.
    /// </summary>
    public class ExportRepDTO
    {
        /// <summary>
        /// Identificador do Layout do arquivo
        /// </summary>
        public int FileNameLayout { get; set; }

        /// <summary>
        /// Nome do arquivo a ser exportado
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Lista de identificador de equipamentos para exportar a rep
        /// </summary>
        public List<int> Equipments { get; set; }
    }
}
