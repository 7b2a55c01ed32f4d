/*
 * A vehicle capture inquiry holding a Base64 image string, plus a ZKLprDataResult flagged by
 * IsZKLpr.
 */
using JaltaRen.Communication.Messages.ValueObject;

namespace JaltaRen.Communication.Messages
{
    public class InquireVehicleCaptureData : IMessageData
    {
        public string ImageBase64String { get; set; }

        public ZKLprDataResult DataZKLpr { get; set; }

        public bool IsZKLpr { get; set; }
    }
}
