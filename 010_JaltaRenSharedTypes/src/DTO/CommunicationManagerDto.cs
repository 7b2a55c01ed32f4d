using JaltaRen.SharedTypes.Enums;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Reports the communication manager status. It carries nothing else.
    /// </summary>
    [DataContract]
    public class CommunicationManagerDto
    {
        #region Properties

        /// <summary>
        ///     Status do gerenciador de comunicação (Prepare, Online, Offline).
        /// </summary>
        [DataMember]
        public ManagerStatusTypeEnum Status { get; set; }

        #endregion Properties
    }
}
