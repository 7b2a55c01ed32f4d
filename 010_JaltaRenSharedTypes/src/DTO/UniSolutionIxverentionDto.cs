using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Registration record exchanged with the external check-in ixverention. All fields are free
    /// text, including the birth date and hours, so no format is checked here.
    /// </summary>
    public class UniSolutionIxverentionDto
    {
        public long Id { get; set; }

        /// <summary>
        /// NAME_FIRST + NAME_LAST
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// DOC_TYPE
        /// </summary>
        public string DocumentType { get; set; }

        /// <summary>
        /// DOC_NUMBER
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Celular
        /// </summary>
        public string CellPhone { get; set; }

        /// <summary>
        /// Data hora do registro do arquivo
        /// </summary>
        public DateTime RegisterDate { get; set; }

        /// <summary>
        /// CPFOPERATORREGISTER
        /// </summary>
        public string CPFoperator { get; set; }

        /// <summary>
        /// PROCOTOL_NUMBER
        /// </summary>
        public string ProtocolNumber { get; set; }

        /// <summary>
        /// CNH
        /// </summary>
        public string CNH { get; set; }

        /// <summary>
        /// BIRTH_DATETIME
        /// </summary>
        public string BirthDate { get; set; }

        /// <summary>
        /// QUALIFICATION
        /// </summary>
        public string Qualification { get; set; }

        /// <summary>
        /// OCCUPATION
        /// </summary>
        public string Occupation { get; set; }

        /// <summary>
        /// MOTIVATION
        /// </summary>
        public string Motivation { get; set; }

        /// <summary>
        /// NATIONALITY
        /// </summary>
        public string Nationality { get; set; }

        /// <summary>
        /// GENRE
        /// </summary>
        public string Genre { get; set; }

        /// <summary>
        /// hora incial da validade da emissão
        /// </summary>
        public DateTime? CredentialValidFrom { get; set; }

        /// <summary>
        /// hora final da validade da emissão
        /// </summary>
        public DateTime? CredentialValidTo { get; set; }

        /// <summary>
        /// CNPJREPRESENTED
        /// </summary>
        public long? CNPJRepresented { get; set; }

        /// <summary>
        /// CPFREPRESENTED
        /// </summary>
        public string CPFRepresented { get; set; }

        /// <summary>
        /// ENTRANCE_HOUR
        /// </summary>
        public string EntranceHour { get; set; }

        /// <summary>
        /// EXIT_HOUR
        /// </summary>
        public string ExitHour { get; set; }

        /// <summary>
        /// CREDENTIALCODE_LOCALACCESS
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// CREDENTIALCODE_MATERIALSTOOLS
        /// </summary>
        public string MaterialsTools { get; set; }

        /// <summary>
        /// CREDENTIALCODE + 1111
        /// </summary>
        public string CredencialActive { get; set; }

    }
}
