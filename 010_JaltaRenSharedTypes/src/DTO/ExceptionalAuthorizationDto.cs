/*
 * Input shape of an exceptional authorization: ids for its type and people, a time window, and
 * rule entries that each pair an origin and destination area.
 */
using JaltaRen.SharedTypes.DTO_Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    public class ExceptionalAuthorizationDto
    {
        #region properties

        [Key]
        public int Id { get; protected set; }
        
        public string Observation { get; set; }

        /// <summary>
        /// Nullable with [Required], so validation rejects a missing value instead of accepting the
        /// default false.
        /// </summary>
        [Required]
        public bool? RegardsGroupArea { get; set; }

        [Required]
        public int? AuthorizationTypeId { get; set; }

        [Required]
        public DateTime? InitialAuthorizationTime { get; set; }

        [Required]
        public DateTime? FinalAuthorizationTime { get; set; }

        /// <summary>
        /// [Required] fails only on null, so an empty list still passes validation.
        /// </summary>
        [Required]
        public IList<long> People { get; set; }

        public IList<ExceptionalAuthorizationRuleDto> ExceptionalAuthorizationRules { get; set; }
      
        #endregion properties
    }
}
