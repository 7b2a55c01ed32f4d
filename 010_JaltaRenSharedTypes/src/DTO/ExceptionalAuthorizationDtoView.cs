/*
 * Read-side shape of an exceptional authorization: the type id and person ids become nested
 * AuthorizationTypeDto and PersonDtoApi objects, and rules become
 * ExceptionalAuthorizationRuleDtoView entries.
 */
using JaltaRen.SharedTypes.DTO_Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    public class ExceptionalAuthorizationDtoView
    {
        #region properties

        [Key]
        public int Id { get; protected set; }
        
        public string Observation { get; set; }

        [Required]
        public bool? RegardsGroupArea { get; set; }

        [Required]
        public AuthorizationTypeDto AuthorizationType { get; set; }

        /// <summary>
        /// Non-nullable, so [Required] can never fail here; an unset value stays DateTime.MinValue.
        /// </summary>
        [Required]
        public DateTime InitialAuthorizationTime { get; set; }

        [Required]
        public DateTime FinalAuthorizationTime { get; set; }

        [Required]
        public IList<PersonDtoApi> People { get; set; }

        /// <summary>
        /// No [Required], so this list may be null.
        /// </summary>
        public IList<ExceptionalAuthorizationRuleDtoView> ExceptionalAuthorizationRules { get; set; }

        #endregion properties
    }
}
