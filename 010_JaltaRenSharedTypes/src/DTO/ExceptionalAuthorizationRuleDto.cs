/*
 * One rule of an exceptional authorization, keyed by group number, with optional origin and
 * destination area settings.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.SharedTypes.DTO
{
    public class ExceptionalAuthorizationRuleDto
    {
        /// <summary>
        /// Nullable, so [Required] forces the caller to send a group number.
        /// </summary>
        [Key]
        [Required]
        public int? GroupNumber { get; set; }

        public ExceptionalAuthorizationRuleAreasDto AreaOrigin { get; set; }

        public ExceptionalAuthorizationRuleAreasDto AreaDestination { get; set; }
    }
}
