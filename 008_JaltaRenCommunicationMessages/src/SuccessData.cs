/*
 * Payload with no fields; its class alone identifies the message content.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class SuccessData : IMessageData
    {
        public SuccessData()
        {
        }
    }
}
