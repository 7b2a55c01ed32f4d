using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Progress and result of a device command. ProcessedCount is only a count; a percentage also
    /// needs a total from elsewhere. The result is text that must be Base64-decoded.
    /// </summary>
    [DataContract]
    public class CommandDto
    {
        #region Properties

        /// <summary>
        ///     The command id on Api's database.
        /// </summary>
        [DataMember]
        public decimal Id { get; set; }

        /// <summary>
        ///     The command status.
        /// </summary>
        [DataMember]
        [EnumDataType(typeof(CommandStatusEnum))]
        public CommandStatusEnum CommandStatus { get; set; }

        /// <summary>
        ///     How many items were processed up until now. This can be used to calculate the progress percentage.
        /// </summary>
        [DataMember]
        public int ProcessedCount { get; set; }

        /// <summary>
        ///     The command result as a Base64 string.
        /// </summary>
        [DataMember]
        public string ResultIsBase64String { get; set; }

        #endregion Properties
    }
}
