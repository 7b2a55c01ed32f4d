/*
 * An empty IMessageData payload with no properties, only a parameterless constructor.
 */
namespace JaltaRen.Communication.Messages.MessageData
{
    public class ConfirmAnswerToTheFace : IMessageData
    {
        public ConfirmAnswerToTheFace()
        {
        }
    }
}
