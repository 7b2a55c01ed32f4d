/*
 * Message payload holding a single InquiryFaceTypeEnum value as its only content.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class RequestListOfFaceData : IMessageData
    {
        public InquiryFaceTypeEnum InquiryFaceType { get; set; }
    }
}
