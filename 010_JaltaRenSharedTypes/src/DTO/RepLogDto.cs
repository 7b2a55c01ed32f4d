/*
 * Log record holding a registration time, PIS and CPF numbers as text, a GMT time-zone string, a
 * document type, a serial string and an NSR value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>26</para>
    /// </summary>
    public class RepLogDto {
        [Key]
        public long Id { get; set; }
        [DataType(DataType.DateTime)]
        public DateTime RegisterDateTime { get; set; }
        public string PISNumber { get; set; }
        public string CPFNumber { get; set; }
        public string TimeZoneGmt { get; set; }
        /// <summary>
        /// DocumentType values not defined in DocumentValidationTypeEnum fail validation.
        /// </summary>
        [EnumDataType(typeof(DocumentValidationTypeEnum))]
        public DocumentValidationTypeEnum DocumentType { get; set; }
        public string RepSerial { get; set; }
        public string NSR { get; set; }
    }
}
