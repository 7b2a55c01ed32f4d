/*
 * Describes an access inquiry: the credential Code or RegistrationNumber, inquiry type and
 * direction, fingerprint type and time. It also carries terminal number, serial, version and
 * password, plus two flags and a long registration number for exceptional authorization on the
 * equipment.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class InquireAccessData : IMessageData
    {
        public string Code { get; set; }

        public AccessInquiryType AccessInquiryType { get; set; }

        public AccessDirectionType AccessDirectionType { get; set; }

        public string Function { get; set; }

        public FingerprintTypeEnum FingerprintType { get; set; }

        /// <summary>
        /// DataType(Date) only adds annotation metadata; the DateTime still keeps any time of day
        /// assigned to it.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime DateAndTime { get; set; }

        public string Version { get; set; }

        public string Password { get; set; }

        public int TerminalNumber { get; set; }

        public string SerialNumber { get; set; }

        public string RegistrationNumber { get; set; }

        public bool StartedAuthorizationExceptionalOnEquipment { get; set; }

        public bool IsStartsIndividualAuthorization { get; set; }

        public long PersonRegistrationNumberForAuthorizerExceptionalOnEquipment { get; set; }
    }
}
