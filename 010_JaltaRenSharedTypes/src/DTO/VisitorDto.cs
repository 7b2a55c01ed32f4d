/*
 * Visitor record with required name and document fields, optional company and contact data, photos
 * as byte arrays and four extra text fields.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>32</para>
    /// </summary>
    public class VisitorDto {
        [Key]
        public long Id { get; protected set; }
        [Required]
        [StringLength(150, MinimumLength = 1)]
        public string Name { get; set; }
        /// <summary>
        /// DocumentTypeId is a non-nullable int, so Required passes even for 0.
        /// </summary>
        [Required]
        public int DocumentTypeId { get; set; }
        /// <summary>
        /// A null, empty or whitespace-only DocumentNumber fails.
        /// </summary>
        [Required]
        public string DocumentNumber { get; set; }
        public string CompanyName { get; set; }
        public bool PersonaNonGrata { get; set; }
        public string PersonaNonGrataReason { get; set; }
        public short PercentageOfSortition { get; set; }
        public string CellPhone { get; set; }
        public string CellPhoneDDD { get; set; }
        public string CellPhoneDDI { get; set; }
        public byte[] Photo { get; set; }
        public byte[] PhotoDocFront { get; set; }
        public byte[] PhotoDocVerse { get; set; }
        public string ExtraField1 { get; set; }
        public string ExtraField2 { get; set; }
        public string ExtraField3 { get; set; }
        public string ExtraField4 { get; set; }
        public List<string> VehicleLicensePlate { get; set; }
        public bool IsUserApp { get; set; }
    }
}
