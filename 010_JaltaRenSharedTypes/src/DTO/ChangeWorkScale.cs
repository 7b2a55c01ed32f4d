using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Request to change a person's work scale. All four numbers default to 0 when omitted, since
    /// nothing validates them.
    /// </summary>
    [DataContract]
    public class ChangeWorkScale
    {
        /// <summary>
        /// O número da pessoa que deseja mudar a escala de trabalho
        /// </summary>
        [DataMember]
        public int RegistrationNumber { get; set; }

        /// <summary>
        /// O número da categoria.
        /// </summary>
        [DataMember]
        public int Category { get; set; }

        /// <summary>
        /// O número da jornada.
        /// </summary>
        [DataMember]
        public int Shift { get; set; }

        /// <summary>
        /// O número da escala.
        /// </summary>
        [DataMember]
        public int Scale { get; set; }
    }
}
