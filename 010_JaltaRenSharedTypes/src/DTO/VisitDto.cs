/*
 * Visit record whose validation requires the credential, the access profile, the validity type and
 * its duration.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>08</para>
    /// </summary>
    public class VisitDto {
        /// <summary>
        /// Id is nullable, so a visit without one carries null rather than 0.
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// On non-nullable longs and enums, Required can never fail because the value is never
        /// null, so 0 passes.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public long CredentialNumber { get; set; }
        public long? PersonId { get; set; }
        public string PersonName { get; set; }
        public int OrganizationalStructureId { get; set; }
        [Required(AllowEmptyStrings = false)]
        public long AccessProfileId { get; set; }
        public short PercentageOfSortition { get; set; }
        [Required(AllowEmptyStrings = false)]
        [EnumDataType(typeof(ValidityEnum))]
        public ValidityEnum ValidityType { get; set; }
        /// <summary>
        /// For this string, null, empty and whitespace-only values all fail.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string DurationOfValidityType { get; set; }
        public string Observations { get; set; }
        [DataType(DataType.DateTime)]
        public DateTime? DateVisit { get; set; }
        public bool IsUserApp { get; set; }
        public bool IsBlockedInApp { get; set; }
    }
}
