using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade para relatório de estatística
    /// </summary>
    public class OccurrenceLog : BaseEntity
    {
        /// <summary>
        /// Dia e hora da ocorrência
        /// </summary>
        public DateTime DateAndTime { get; set; }
        
        /// <summary>
        /// Dia da ocorrência
        /// </summary>
        public int Date { get; set; }

        /// <summary>
        /// Hora da ocorrência
        /// </summary>
        public int Hour { get; set; }
        
        /// <summary>
        /// Dia e hora da persistência da ocorrência
        /// </summary>
        public DateTime DateAndTimePersistence { get; set; }
        
        /// <summary>
        /// Código do grupo
        /// </summary>
        public int GroupId { get; set; }
        
        /// <summary>
        /// Descrição do grupo
        /// </summary>
        public string GroupDescription { get; set; }
        
        /// <summary>
        /// Descrição do equipamento
        /// </summary>
        public string EquipmentDescription { get; set; }

        /// <summary>
        /// Código do equipamento
        /// </summary>
        public int EquipmentId { get; set; }

        /// <summary>
        /// Número do equipamento
        /// </summary>
        public int EquipmentNumber { get; set; }

        /// <summary>
        /// A ocorrência
        /// </summary>
        public OccurrenceTypeEnum OccurrenceType { get; set; }

        /// <summary>
        /// Descrição da ocorrência
        /// </summary>
        public string OccurrenceDescription { get; set; }

        /// <summary>
        /// O tipo de entrada digital da ocorrência
        /// </summary>
        public InputTypeEnum? InputType { get; set; }
    }
}
