/*
 * Acknowledgement payload that pairs a default message type with a custom timeout value.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class AckData : IMessageData
    {
        public DefaultMessageType DefaultMessage { get; set; }
        public int CustomTimeOut { get; set; }
    }
}
