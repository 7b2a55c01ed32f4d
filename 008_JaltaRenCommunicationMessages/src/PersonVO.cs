/*
 * Mutable person record carrying identity, password, card, fingerprint and face data and validity
 * dates; every member is a settable property, and the two filled constructors set different
 * identifiers.
 */
using JaltaRen.Communication.Entities.DTO;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    public class PersonVO
    {
        public String DocumentNumber { get; set; }
        public String Name { get; set; }
        public String Password { get; set; }
        public Decimal? CardId { get; set; }
        public string PersonNumber { get; set; }
        public byte[] TemplateData { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidUntil { get; set; }
        public FingerprintTypeEnum DefaultFingerprintType { get; set; }
        public string FingerPrintData { get; set; }
        public List<PersonFingerprint> FingerPrintSmartFace { get; set; }
        public Boolean IsMaster { get; set; }
        
        public PersonVO() { }

        /// <summary>
        /// Fills only DocumentNumber, Name and Password; PersonNumber, TemplateData and both dates
        /// stay null.
        /// </summary>
        public PersonVO( string documentNumber, string name, string password )
        {
            this.DocumentNumber = documentNumber;
            this.Name = name;
            this.Password = password;
        }

        /// <summary>
        /// Keys the person by PersonNumber, leaving DocumentNumber null; the dates passed in make
        /// both ValidFrom and ValidUntil non-null.
        /// </summary>
        public PersonVO( string personNumber, string name, string password, byte[] templateData, DateTime validFrom, DateTime validUntil )
        {
            this.PersonNumber = personNumber;
            this.Name = name;
            this.Password = password;
            this.TemplateData = templateData;
            this.ValidFrom = validFrom;
            this.ValidUntil = validUntil;
        }

    }
}
