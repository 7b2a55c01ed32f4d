/*
 * Duplicated fingerprint payload that holds only a code string.
 */
namespace JaltaRen.Communication.Messages
{
    public class DuplicatedFingerprintData : IMessageData
    {
        public string Code { get; set; }
    }
}
