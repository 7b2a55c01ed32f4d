/*
 * Fingerprint request payload identified only by a Code string.
 */
namespace JaltaRen.Communication.Messages
{
    public class RequestFingerprintData : IMessageData
    {
        public string Code { get; set; }
    }
}
