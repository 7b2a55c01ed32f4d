/*
 * Person situation with an integer key, a required description and an access type. The access
 * type's numeric value must match a defined AccessSituationTypeEnum member.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>04</para>
    /// </summary>
    public class PersonSituationDto {
        /// <example>1</example>
        [Key]
        public int Id { get; set; }
        /// <example>Aposentado</example>
        [Required]
        public string Description { get; set; }
        [EnumDataType(typeof(AccessSituationTypeEnum))]
        public AccessSituationTypeEnum AccessType { get; set; }
    }
}
