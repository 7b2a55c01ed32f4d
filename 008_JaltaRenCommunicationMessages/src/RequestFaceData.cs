/*
 * Face request payload identified only by a Code string.
 */
namespace JaltaRen.Communication.Messages
{
    public class RequestFaceData : IMessageData
    {
        public string Code { get; set; }
    }
}
