/*
 * A fingerprint-based access inquiry with type, direction, function and time. The fingerprint can
 * be given as a string, as bytes, or both, and FingerprintSize is set separately with no check
 * that it matches either.
 */
using System;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class InquireFingerprintData : IMessageData
    {
        public AccessInquiryType AccessInquiryType { get; set; }

        public AccessDirectionType AccessDirectionType { get; set; }

        public string Function { get; set; }

        public DateTime DateAndTime { get; set; }

        public int FingerprintSize { get; set; }

        public string Fingerprint { get; set; }

        public byte[] FingerprintBytes { get; set; }
    }
}
