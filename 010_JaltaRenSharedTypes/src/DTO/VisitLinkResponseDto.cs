/*
 * Response that pairs a link hash with a company name. Both are required, non-blank strings.
 */
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO {
    public class VisitLinkResponseDto {
        /// <example>e48d1251d4ad67f3263264408e3b2cb6e14526d7df5f5df3a632837dd75b12f8</example>
        [Required]
        public string Hash { get; set; }
        [Required]
        public string CompanyName { get; set; }
    }
}
