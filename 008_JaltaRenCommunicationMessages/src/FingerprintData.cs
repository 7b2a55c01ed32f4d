/*
 * Carries one fingerprint, face or palm template record keyed by Code and DocumentNumber, with the
 * packet number, counter and total kept as strings. The template can travel as Template,
 * TemplateBytes or TemplateFaceString, and IsFace and IsPalm start false.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class FingerprintData : IMessageData
    {
        public string NumberOfThePacket { get; set; }

        public string Counter { get; set; }

        public string Code { get; set; }

        public string DocumentNumber { get; set; }

        public FingerprintTypeEnum DefaultFingerprintType { get; set; }

        public FingerprintTypeEnum AlternativeFingerprintType { get; set; }

        public string TotalOfPackets { get; set; }
        
        public string Template { get; set; }

        public byte[] TemplateBytes { get; set; }

        public string TemplateFaceString { get; set; }

        public bool IsFace { get; set; } = false;

        public bool IsPalm { get; set; } = false;
    }
}
