using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>13</para>
    /// </summary>
    public class VehicleDto {
        /// <example>1556</example>
        [Key]
        public int Id { get; set; }
        /// <example>1</example>
        [Key]
        public int? Number { get; set; }
        /// <example>ABC1234</example>
        [Required]
        public string LicensePlate { get; set; }
        /// <example>FIAT</example>
        [Required]
        public string Mark { get; set; }
        /// <example>PRETO</example>
        [Required]
        public string Color { get; set; }
        /// <example>TORO</example>
        [Required]
        public string Model { get; set; }
        /// <example>observação</example>
        public string Observation { get; set; }
        /// <example>true</example>
        public bool DoubleCheck { get; set; }
        /// <example>AC1234</example>
        public string TagNumber { get; set; }
        /// <example>0</example>
        public decimal? RenavamNumber { get; set; }
        /// <example>2000</example>
        public int? YearModel { get; set; }
        /// <example>1999</example>
        public int? YearManufacture { get; set; }
        /// <example>1234</example>
        public long? ResponsiblePersonId { get; set; }
        /// <example>true</example>
        public bool UseSemPararIxverention { get; set; }
    }
}
