/*
 * Message payload whose only content is a responsible CPF string.
 */
namespace JaltaRen.Communication.Messages.MessageData
{
    public class ClearFacesProgrammingData : IMessageData
    {
        public string ResponsibleCPF { get; set; }
    }
}
