/*
 * Same shape as AddSystemMessageData: a message item code and its text.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{

    public class AddSystemMessage2Data : IMessageData
    {
        public MessageItemTypeEnum Code { get; set; }
        public string Text { get; set; }
    }
}
