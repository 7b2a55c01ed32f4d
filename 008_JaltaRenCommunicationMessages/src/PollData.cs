/*
 * Poll payload holding a single DefaultMessageType value named DefaultMessage.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class PollData : IMessageData
    {
        public DefaultMessageType DefaultMessage { get; set; }
    }
}
