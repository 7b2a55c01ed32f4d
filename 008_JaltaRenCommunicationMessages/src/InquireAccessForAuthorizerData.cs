/*
 * Access inquiry for an authorizer: code, inquiry type, direction, function, date and time,
 * version, password, terminal number and additional information.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class InquireAccessForAuthorizerData : IMessageData
    {
        public string Code { get; set; }

        public AccessInquiryType AccessInquiryType { get; set; }

        public AccessDirectionType AccessDirectionType { get; set; }

        public string Function { get; set; }

        public DateTime DateAndTime { get; set; }

        public string Version { get; set; }

        public string Password { get; set; }

        public int TerminalNumber { get; set; }

        /// <summary>
        /// These data annotations limit the value to defined AdditionalInformationType members in
        /// the range 0 through 4. They take effect only when a validator checks them, not when the
        /// property is assigned.
        /// </summary>
        [EnumDataType(typeof(AdditionalInformationType))]
        [Range(0, 4)]
        public AdditionalInformationType AdditionalInformationType { get; set; }

        public int AdditionalInformationSize { get; set; }

        public string AdditionalInformationData { get; set; }
    }
}
