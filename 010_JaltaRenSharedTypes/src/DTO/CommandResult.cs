using JaltaRen.SharedTypes.Enums;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Accept or refuse answer for a command. Id is a decimal so it matches CommandDto.Id.
    /// </summary>
    [DataContract]
    public class CommandResult
    {
        #region Properties

        /// <summary>
        ///     Id do comando a ser executado.
        /// </summary>
        [DataMember(Order = 1)]
        public decimal Id { get; set; }

        /// <summary>
        ///     Status do comando (Aceito, Recusado)
        /// </summary>
        [DataMember(Order = 2)]
        public CommandResultStatusEnum Status { get; set; }

        #endregion Properties
    }
}
