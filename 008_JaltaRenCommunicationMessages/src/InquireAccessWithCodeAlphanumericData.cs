/*
 * A variant of the access inquiry whose credential is an alphanumeric string instead of Code. It
 * keeps the inquiry type, direction, function and timestamp, but has none of the terminal or
 * authorization fields.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Messages
{
    public class InquireAccessWithCodeAlphanumericData : IMessageData
    {
        public string CodeAlphanumeric { get; set; }

        public AccessInquiryType AccessInquiryType { get; set; }

        public AccessDirectionType AccessDirectionType { get; set; }

        public string Function { get; set; }

        [DataType(DataType.Date)]
        public DateTime DateAndTime { get; set; }
    }
}
