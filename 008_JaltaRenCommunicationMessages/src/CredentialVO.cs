/*
 * Carries one credential's values: code, password, list status, version, document number, per-door
 * periods and an optional validity window. The Code setter keeps a numeric copy in dCode, and
 * every constructor that takes a code routes it through that setter so both stay in step.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Entities.DTO;
using System;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    public class CredentialVO
    {
        private string _Code;

        /// <summary>
        /// Assigning dCode directly does not touch Code, so the two only agree when the value
        /// arrives through the Code setter.
        /// </summary>
        public decimal dCode { get; set; }
        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;

                // Convert.ToDecimal returns 0 for null and throws on text such as "12A" or on
                // digits beyond decimal range; those cases also end at 0, so a dCode of 0 does not
                // tell "0" apart from an unparsable code. Example: "00123" gives 123.
                try
                {
                    dCode = Convert.ToDecimal(_Code);
                }
                catch
                {
                    dCode = 0m;
                }
            }
        }
        public string Password { get; set; }
        public bool ListStatus { get; set; }
        public string Version { get; set; }

        public string DocumentNumber { get; set; }

        public List<PeriodDoor> PeriodDoors { get; set; }

        public DateTime? DateTimeValidBegin { get; set; }
        public DateTime? DateTimeValidEnd  { get; set; }

        public CredentialVO()
        {
        }

        public CredentialVO(string code, string password)
        {
            this.Code = code;
            this.Password = password;
        }

        public CredentialVO(string code, string password, string documentNumber, string version)
        {
            this.Code = code;
            this.Password = password;
            this.DocumentNumber = documentNumber;
            this.Version = version;
        }

        public CredentialVO(string code, string password, bool listStatus, string version)
        {
            this.Code = code;
            this.Password = password;
            this.ListStatus = listStatus;
            this.Version = version;
        }
    }
}
