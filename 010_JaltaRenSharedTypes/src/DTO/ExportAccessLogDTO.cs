using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Filters and layout for an access-log export. No property carries a validation attribute, so
    /// unset ints arrive as 0 and unset lists as null.
    /// </summary>
    public class ExportAccessLogDTO
    {
        /// <summary>
        /// Identificador do Layout do Arquivo da exportação
        /// </summary>
        public int FileNameExportationLayout { get; set; }

        /// <summary>
        /// Nome do arquivo a ser exportado
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Identificador do Layout da Exportação
        /// </summary>
        public int ExportationLayout { get; set; }

        /// <summary>
        /// Flag para exportar Credencial Autorizadora
        /// </summary>
        public bool ExportCredentialAuthCredential { get; set; }

        /// <summary>
        /// Tipo da operação do equipamento
        /// </summary>
        public EquipmentOperationTypeEnum EquipmentOperationType { get; set; }

        /// <summary>
        /// Identificador de equipamento
        /// </summary>
        public IList<int> Equipments { get; set; }

        /// <summary>
        /// Identificador de Funções
        /// </summary>
        public IList<int> Functions { get; set; }

        /// <summary>
        /// Identificador de Estrutura Organizacional
        /// </summary>
        public IList<long> OrganizationalStructure { get; set; }
    }
}
