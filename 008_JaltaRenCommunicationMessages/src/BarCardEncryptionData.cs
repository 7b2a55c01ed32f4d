/*
 * Selects the bar card encryption type and carries two vector strings and two checker strings for
 * it.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class BarCardEncryptionData : IMessageData
    {
        public EncryptionTypeEnum BarCardEncryptionType { get; set; }
        public string Vector1 { get; set; }
        public string Vector2 { get; set; }
        public string Checker1 { get; set; }
        public string Checker2 { get; set; }
    }
}
