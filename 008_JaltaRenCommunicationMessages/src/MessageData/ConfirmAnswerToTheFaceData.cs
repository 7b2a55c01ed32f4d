/*
 * Like ConfirmAnswerToTheFace, an IMessageData with no properties, only a constructor.
 */
namespace JaltaRen.Communication.Messages.MessageData
{
    public class ConfirmAnswerToTheFaceData : IMessageData
    {
        public ConfirmAnswerToTheFaceData()
        {
        }
    }
}
