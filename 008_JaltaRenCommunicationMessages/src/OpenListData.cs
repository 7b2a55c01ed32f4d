/*
 * Message payload carrying a single MessageType value and nothing else.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class OpenListData : IMessageData
    {
        public MessageType MessageType { get; set; }
    }
}
