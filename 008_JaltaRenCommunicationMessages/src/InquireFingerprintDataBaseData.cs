/*
 * Extends the fingerprint inquiry with an Identifier string and a separately set int length.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class InquireFingerprintDataBaseData : InquireFingerprintData
    {
        public string Identifier { get; set; }

        public int IndentifierLenght { get; set; }
    }
}
