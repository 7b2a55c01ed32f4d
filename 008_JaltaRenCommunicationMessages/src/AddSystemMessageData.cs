/*
 * Pairs a system message item code with the text to store for it.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{    
    public class AddSystemMessageData : IMessageData
    {
        public MessageItemTypeEnum Code { get; set; }
        public string Text { get; set; }
    }
}
