using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Ties a period to a door number, in a DataContract shape.
    /// </summary>
    [DataContract]
    public class PeriodDoorDto
    {
        /// <summary>
        /// Identificador do período (tabela [PERIOD])
        /// </summary>
        [DataMember]
        public int PeriodId { get; set; }

        /// <summary>
        /// Número do período
        /// </summary>
        [DataMember]
        public int PeriodNumber { get; set; }

        /// <summary>
        /// Número da porta de saída ou entrada
        /// </summary>
        [DataMember]
        public int DoorNumber { get; set; }
    }
}
