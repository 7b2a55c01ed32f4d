/*
 * Read-side rule entry that puts the group area next to its authentication dates and type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Attributes;

namespace JaltaRen.SharedTypes.DTO
{
    public class ExceptionalAuthorizationRuleDtoView
    {
        /// <summary>
        /// IsOriginArea on this object tells whether the entry is the origin or the destination
        /// side.
        /// </summary>
        public GroupAreaDto GroupArea { get; set; }
        public DateTime? AuthenticationInitialDate { get; set; }
        public DateTime? AuthenticationFinalDate { get; set; }
        public AccessAuthenticationTypeEnum AccessAuthenticationType { get; set; }
    }
}
