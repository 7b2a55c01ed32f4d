/*
 * Message payload holding only a RemoveTypeEnum value as its content.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class RemoveAllFacesData : IMessageData
    {
        public RemoveTypeEnum RemoveType { get; set; }
    }
}
