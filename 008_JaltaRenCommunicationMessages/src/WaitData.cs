/*
 * Payload with no fields; only its class carries the meaning.
 */
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public class WaitData : IMessageData
    {
        public WaitData()
        {

        }

    }
}
