/*
 * Close-list payload whose only content is a MessageType value.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class CloseListData : IMessageData
    {
        public MessageType MessageType { get; set; }
    }
}
