/*
 * Flat person record whose Pis setter strips hyphens and whose ToString writes a fixed sequence of
 * properties as semicolon-terminated text. The five-argument constructor fills the core identity
 * and organization fields and sets Id to 0. The parameterless constructor leaves every property at
 * its default. The only validation mark is Required on RegistrationNumber.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace JaltaRen.SharedTypes.DTO {
    /// <summary>
    ///     <para>01</para>
    /// </summary>
    public class PersonDTO {
        /// <summary>
        /// Backing store for Pis, so every assignment passes through the hyphen-stripping setter.
        /// </summary>
        private string _pis;

        /// <summary>
        /// Sets only the five given values plus Id, and every other property keeps its default. For
        /// example, CredentialValidStartDate stays at DateTime.MinValue until assigned.
        /// </summary>
        public PersonDTO(long registrationNumber, string name, int personSituation, long organizationalStructure, long organizationalStructureCompany) {
            RegistrationNumber = registrationNumber;
            Name = name;
            PersonSituation = personSituation;
            OrganizationalStructure = organizationalStructure;
            OrganizationalStructureCompany = organizationalStructureCompany;
            Id = 0;
        }

        /// <summary>
        /// Construtor default da classe PersonDTO
        /// </summary>
        public PersonDTO() { }

        public long Id { get; set; }
        /// <summary>
        /// RegistrationNumber is a non-nullable long, so this check never fails and a value of 0
        /// still passes.
        /// </summary>
        [Required]
        public long RegistrationNumber { get; set; }
        public string Name { get; set; }
        public int PersonSituation { get; set; }
        public long OrganizationalStructure { get; set; }
        public long OrganizationalStructureCompany { get; set; }
        public long? AccessProfile { get; set; }
        public decimal CredentialNumber { get; set; }
        public string BiometricString { get; set; }
        public string Photo { get; set; }
        public string Pis {
            get => _pis;
            set {
                // Removes every hyphen, so "123-45" is stored as "12345". The null-conditional
                // call keeps null as null, and other separators such as dots are kept.
                _pis = value?.Replace("-", "");
            }
        }
        public DateTime? LeaveStartDate { get; set; }
        public DateTime? LeaveEndDate { get; set; }
        public DateTime CredentialValidStartDate { get; set; }
        public DateTime CredentialValidEndDate { get; set; }
        public int TechnologyType { get; set; }
        public long FileLineNumber { get; set; }
        public string OrganizationalStructureDescription { get; set; }
        public string Cpf { get; set; }
        public decimal? CredentialUseFace { get; set; }
        public decimal? CredentialUseRep { get; set; }
        public string CPF { get; set; }
        public string RG { get; set; }
        public string Email { get; set; }
        public string CellPhone { get; set; }
        public string CellPhoneDDD { get; set; }
        public string CellPhoneDDI { get; set; }
        public string PhoneExtension { get; set; }
        public string Observation { get; set; }
        public bool? Inactive { get; set; }
        public string Password { get; set; }
        public int? MasterType { get; set; }
        public bool? CanReentry { get; set; }
        public bool? CanBreakSequence { get; set; }
        public bool? DispensesPassword { get; set; }
        public bool? DispensesFingerprint { get; set; }
        public bool? IsExceptionalAuthorizer { get; set; }
        public int? LoadBiometricType { get; set; }
        public short? PercentageOfSortition { get; set; }
        public string ExtraField1 { get; set; }
        public string ExtraField2 { get; set; }
        public string ExtraField3 { get; set; }
        public string ExtraField4 { get; set; }
        public string ExtraField5 { get; set; }
        public string ExtraField6 { get; set; }
        public string ExtraField7 { get; set; }
        public string ExtraField8 { get; set; }
        public string ExtraField9 { get; set; }
        public string ExtraField10 { get; set; }

        /// <summary>
        /// Builds one line of 42 values in a fixed order, each followed by a semicolon, so the text
        /// always ends with ';' and a value's position identifies its property. Id, Cpf,
        /// BiometricString, Photo, FileLineNumber and the two organization ids are not written,
        /// while CPF is.
        /// </summary>
        public override string ToString() {
            var personDTO = new StringBuilder();

            // Concatenating null, or a nullable with no value, yields an empty string, so a
            // missing value leaves an empty slot. With RegistrationNumber 1234 and a null Name,
            // the text starts "1234;;".
            personDTO.Append(RegistrationNumber + ";");
            personDTO.Append(Name + ";");
            personDTO.Append(OrganizationalStructureDescription + ";");
            personDTO.Append(AccessProfile + ";");
            personDTO.Append(Pis + ";");
            personDTO.Append(PersonSituation + ";");
            // Absent leave dates print as an empty slot. Present ones use ToShortDateString, whose
            // format follows the current culture, so the same date can render differently on
            // different machines.
            personDTO.Append((LeaveStartDate.HasValue ? LeaveStartDate.Value.ToShortDateString() : "") + ";");
            personDTO.Append((LeaveEndDate.HasValue ? LeaveEndDate.Value.ToShortDateString() : "") + ";");
            // Decimal formatting also follows the current culture, so the decimal separator may be
            // a comma or a point.
            personDTO.Append(CredentialNumber + ";");
            // Credential validity dates are not nullable, so an unset one prints as the short form
            // of DateTime.MinValue instead of an empty slot.
            personDTO.Append(CredentialValidStartDate.ToShortDateString() + ";");
            personDTO.Append(CredentialValidEndDate.ToShortDateString() + ";");
            personDTO.Append(TechnologyType + ";");
            personDTO.Append(CredentialUseFace + ";");
            personDTO.Append(CredentialUseRep + ";");
            personDTO.Append(CPF + ";");
            personDTO.Append(RG + ";");
            personDTO.Append(Email + ";");
            personDTO.Append(CellPhone + ";");
            personDTO.Append(CellPhoneDDD + ";");
            personDTO.Append(CellPhoneDDI + ";");
            personDTO.Append(PhoneExtension + ";");
            personDTO.Append(Observation + ";");
            // Nullable booleans print as True, False or an empty slot.
            personDTO.Append(Inactive + ";");
            personDTO.Append(Password + ";");
            personDTO.Append(MasterType + ";");
            personDTO.Append(CanReentry + ";");
            personDTO.Append(CanBreakSequence + ";");
            personDTO.Append(DispensesPassword + ";");
            personDTO.Append(DispensesFingerprint + ";");
            personDTO.Append(IsExceptionalAuthorizer + ";");
            personDTO.Append(LoadBiometricType + ";");
            personDTO.Append(PercentageOfSortition + ";");
            personDTO.Append(ExtraField1 + ";");
            personDTO.Append(ExtraField2 + ";");
            personDTO.Append(ExtraField3 + ";");
            personDTO.Append(ExtraField4 + ";");
            personDTO.Append(ExtraField5 + ";");
            personDTO.Append(ExtraField6 + ";");
            personDTO.Append(ExtraField7 + ";");
            personDTO.Append(ExtraField8 + ";");
            personDTO.Append(ExtraField9 + ";");
            personDTO.Append(ExtraField10 + ";");

            return personDTO.ToString();
        }
    }
}
