using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Classe de relacionamento de período e porta
    /// </summary>
    [DataContract]
    public class PeriodDoor : BaseEntity
    {
        /// <summary>
        /// Código do período
        /// </summary>
        [Field("CD_PERIODO")]
        [DataMember]
        public int PeriodId { get; set; }

        /// <summary>
        /// Número do período
        /// </summary>
        [Field("NU_PERIODO")]
        [DataMember]
        public int PeriodNumber { get; set; }

        /// <summary>
        /// Número da porta
        /// </summary>
        [Field("NU_PORTA")]
        [DataMember]
        public int DoorNumber { get; set; }
    }
}
