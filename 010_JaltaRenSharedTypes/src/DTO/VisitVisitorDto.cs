/*
 * Combined view of a visit and one visitor, with the credential validity window, the access
 * profile and the visitor's contact details.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    public class VisitVisitorDto {
        /// <summary>
        /// Required on these non-nullable ids and on the enum always passes, so 0 is accepted.
        /// </summary>
        [Required]
        public long IdVisit { get; set; }
        [Required]
        public long IdVisitor { get; set; }
        [Required]
        public ValidityEnum ValidityType { get; set; }
        /// <summary>
        /// CredentialNumber has no validation and is 0 when omitted.
        /// </summary>
        public long CredentialNumber { get; set; }
        /// <summary>
        /// The validity bounds are nullable and carry no check that From comes before To.
        /// </summary>
        [DataType(DataType.DateTime)]
        public DateTime? CredentialValidFrom { get; set; }
        [DataType(DataType.DateTime)]
        public DateTime? CredentialValidTo { get; set; }
        [DataType(DataType.DateTime)]
        public DateTime? DateVisit { get; set; }
        [Required]
        public long AccessProfileId { get; set; }
        /// <summary>
        /// Required strings reject null, empty and whitespace-only values.
        /// </summary>
        [Required]
        public string AccessProfileName { get; set; }
        [Required]
        public string VisitorName { get; set; }
        public string VisitorEmail { get; set; }
        public string VisitorCellPhone { get; set; }
        public string VisitorCellPhoneDDD { get; set; }
        public string VisitorCellPhoneDDI { get; set; }
        /// <summary>
        /// Base64StringFormatted
        /// </summary>
        public byte[] VisitorPhoto { get; set; }
        public string Notes { get; set; }
        public string DocumentTypeDescription { get; set; }
        public string DocumentNumber { get; set; }
        public bool IsBlocked { get; set; }
    }
}
