/*
 * Message payload holding a credential status and a facial status enum value, with no other data.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages.MessageData
{
    public class RequestListFacesData : IMessageData
    {
        public CredencialStatusTypeEnum CredencialStatusEnum { get; set; }
        public FacialStatusTypeEnum FacialStatusEnum { get; set; }
    }
}
