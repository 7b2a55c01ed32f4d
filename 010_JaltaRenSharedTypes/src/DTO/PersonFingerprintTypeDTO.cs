/*
 * Links an optional fingerprint type to a PersonFingerprintDTO. Id and the type are nullable, so
 * an unset value stays null rather than 0.
 */
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    public class PersonFingerprintTypeDTO {
        public int? Id { get; set; }
        public PersonFingerprintDTO PersonFingerprint { get; set; }
        [EnumDataType(typeof(FingerprintTypeEnum))]
        public FingerprintTypeEnum? FingerprintTypes { get; set; }

        public PersonFingerprintTypeDTO() { }
    }
}
