/*
 * Holds a document type's acronym, description, expected length and validation kind, checked
 * through data annotations.
 */
using JaltaRen.SharedTypes.Enums;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    public class DocumentTypeDto
    {
        public int Id { get; set; }
        public string Acronym { get; set; }
        public string Description { get; set; }
        public int DocumentLength { get; set; }
        /// <summary>
        /// Nullable so Required can reject an unset value, while EnumDataType rejects numbers the
        /// enum does not define.
        /// </summary>
        [Required]
        [EnumDataType(typeof(DocumentValidationTypeEnum))]
        public DocumentValidationTypeEnum? ValidationType { get; set; }
    }
}
