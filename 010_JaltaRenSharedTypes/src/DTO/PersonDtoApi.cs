/*
 * Input shape for a person, where DataAnnotations attributes decide which fields must be supplied
 * and which resource messages report failures. The core fields are nullable, so an omitted value
 * is null and fails its Required check instead of quietly becoming zero. Enum-typed fields are
 * checked against their defined members.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    /// <para>01</para>
    /// </summary>
    public class PersonDtoApi {

        /// <summary>
        /// Key marks Id as the identifying property for tools that read DataAnnotations metadata.
        /// </summary>
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// For a nullable long, null fails the check; AllowEmptyStrings only affects string values.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public long? RegistrationNumber { get; set; }
        /// <summary>
        /// A null, empty or whitespace-only name fails.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Name { get; set; }
        /// <summary>
        /// Failure text comes from the named resource entry instead of the default message.
        /// </summary>
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_PERSONSITUATION", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public int? PersonSituation { get; set; }
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_ORGSTRUCTURE", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public long? OrganizationalStructure { get; set; }
        [Required(ErrorMessageResourceName = "MSG_DTO_REQUIRED_ORGSTRUCTURECOMPANY", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public long? OrganizationalStructureCompany { get; set; }
        public long? AccessProfile { get; set; }
        public string Pis { get; set; }
        public string Cpf { get; set; }
        public string RG { get; set; }
        public string CellPhone { get; set; }
        public string CellPhoneDDD { get; set; }
        public string CellPhoneDDI { get; set; }
        /// <summary>
        /// Rejects numbers that are not defined members of the enum. A null value passes, because
        /// this attribute does not require presence.
        /// </summary>
        [EnumDataType(typeof(MultiSituationGrantRuleTypeTypeEnum), ErrorMessageResourceName = "MSG_DTO_ENUM_MULTISITUAIONGRANTRULE_INVALID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public MultiSituationGrantRuleTypeTypeEnum? MultipleSituationGrantType { get; set; }
        public IEnumerable<MultiplePersonSituationDto> MultiplePersonSituationRules { get; set; }
        [DataType(DataType.Time, ErrorMessageResourceName = "MSG_HOURTOCOLLECT_INVALID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public System.DateTime? HourToCollectAtValidCredEnd { get; set; }
        /// <summary>
        /// With protected setters, these two values can be assigned only inside this class or a
        /// derived one.
        /// </summary>
        public decimal? CredentialNumberForRepUse { get; protected set; }
        public decimal? CredentialNumberForFaceUse { get; protected set; }
        [EnumDataType(typeof(MasterTypeEnum), ErrorMessageResourceName = "MSG_DTO_ENUM_MASTERTYPEENUM_INVALID", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public virtual MasterTypeEnum? MasterType { get; set; }
        public List<string> VehicleLicensePlate { get; set; }
        public byte[] Photo { get; set; }
        public bool Inactive { get; set; }
    }
}
