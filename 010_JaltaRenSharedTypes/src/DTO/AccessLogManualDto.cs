using JaltaRen.SharedTypes.DTO_Resources;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Input for registering a manual access. Reference decides which identifier applies:
    /// DocumentNumber for a visitor, RegistrationNumber for a person. Only the credential rule is
    /// enforced by an attribute.
    /// </summary>
    public class AccessLogManualDto
    {
        /// <summary>
        /// Makes CredentialNumber mandatory except when Reference is Person. A null Reference
        /// therefore also demands a credential, on top of the Required error on Reference itself.
        /// </summary>
        public class RequiredWhenReferenceIsVisitorAttribute : ValidationAttribute
        {
            /// <summary>
            /// Returns success for any non-null value. The range and format of the number are not
            /// checked here.
            /// </summary>
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                // The cast throws if this attribute is placed on a property of another class,
                // because the rule reads the owning AccessLogManualDto.
                var tobeValidated = (AccessLogManualDto)validationContext.ObjectInstance;

                if (tobeValidated.Reference == ReferenceTypeEnum.Person)
                    return ValidationResult.Success;

                if (value != null)
                    return ValidationResult.Success;

                // The resource text has no placeholder, so string.Format returns it unchanged.
                return new ValidationResult(string.Format(JaltaRenDtoResources.MSG_FIELD_CREDENTIAL_NUMBER_REQUIRED));
            }
        }

        /// <summary>
        /// The nullable fields below let Required tell an omitted value from zero or the enum's
        /// default member. AllowEmptyStrings has no effect on non-string types.
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        ///     Indicates whether the access happened for a visitor or a person.
        /// </summary>
        [EnumDataType(typeof(ReferenceTypeEnum))]
        [Required(AllowEmptyStrings = false)]
        public ReferenceTypeEnum? Reference { get; set; }

        /// <summary>
        ///     Idenfitication id of the visitor if it's a visitor.
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        ///     Idenfitication id of the person if it's a person.
        /// </summary>
        public long? RegistrationNumber { get; set; }

        /// <summary>
        ///     Required unless the reference type is person.
        /// </summary>
        [RequiredWhenReferenceIsVisitor]
        public decimal? CredentialNumber { get; set; }

        /// <summary>
        ///     When the manual entrance happened.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [DataType(DataType.DateTime, ErrorMessageResourceName = "MSG_DTO_INVALID_ACCESSDATETIME", ErrorMessageResourceType = typeof(JaltaRenDtoResources))]
        public DateTime? AccessDateTime { get; set; }

        /// <summary>
        ///     id of the equipment (id not repserial).
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public int? EquipmentNumber { get; set; }

        /// <summary>
        ///     Whether it's an ENTRANCE, EXIT or CAPTURE.
        /// </summary>
        [EnumDataType(typeof(AccessDirectionTypeApi))]
        [Required(AllowEmptyStrings = false)]
        public AccessDirectionTypeApi? AccessDirection { get; set; }

        /// <summary>
        ///     OrganizationalStructureId.
        /// </summary>
        public long? OrganizationalStructureId { get; set; }

        /// <summary>
        ///     Type of Moviment
        /// </summary>
        [EnumDataType(typeof(MovimentAreaEnum))]
        public MovimentAreaEnum? AreaMoviment { get; set; }
    }
}
