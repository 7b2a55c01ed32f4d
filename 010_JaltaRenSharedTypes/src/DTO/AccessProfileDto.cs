using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Access profile contract. AccessProfileType is nullable so that Required rejects a missing
    /// type instead of accepting the enum default. IsPublic defaults to false when omitted.
    /// </summary>
    public class AccessProfileDto
    {
        #region Properties

        /// <summary>
        ///     Access profile id
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        ///     Access profile name
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        ///     Access profile type. Is this profile just for persons or for visitors?
        /// </summary>
        [EnumDataType(typeof(AccessProfileDtoTypeEnum))]
        [Required]
        public AccessProfileDtoTypeEnum? AccessProfileType { get; set; }

        /// <summary>
        ///     Determines whether the access profile is public or not.
        /// </summary>
        public bool IsPublic { get; set; }

        #endregion Properties
    }
}
