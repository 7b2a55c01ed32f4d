/*
 * Input for a visit link. Nearly every field is nullable and marked Required, so each one must be
 * sent explicitly instead of falling back to a default.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>11</para>
    /// </summary>
    public class VisitLinkDto {
        [Required(AllowEmptyStrings = false)]
        public long? IdPersonContact { get; set; }
        [Required(AllowEmptyStrings = false)]
        public long? AccessProfileId { get; set; }
        [Required(AllowEmptyStrings = false)]
        [EnumDataType(typeof(ValidityEnum))]
        public ValidityEnum? ValidityType { get; set; }
        /// <summary>
        /// A missing DateVisit fails Required, and the DataType attribute names its own resource
        /// message.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [DataType(DataType.DateTime, ErrorMessageResourceName = "MSG_DTO_INVALID_ACCESSDATETIME", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public DateTime? DateVisit { get; set; }
        [Required(AllowEmptyStrings = false)]
        public string DurationOfValidityType { get; set; }
        /// <summary>
        /// Email must contain a non-whitespace character, but its format is not checked here.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Email { get; set; }
        /// <summary>
        /// For nullable booleans, Required rejects only null, and false is accepted.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public bool? RequiredPhotoDoc { get; set; }
        [Required(AllowEmptyStrings = false)]
        public bool? RequiredPhoto { get; set; }
        /// <summary>
        /// VisitGenerated and Hash have no validation and may be left as false and null.
        /// </summary>
        public bool VisitGenerated { get; set; }
        public string Hash { get; set; }
        [Required(AllowEmptyStrings = false)]
        public bool? BlockedVisit { get; set; }
        [Required(AllowEmptyStrings = false)]
        public bool? CheckinDone { get; set; }
    }
}
