/*
 * Memberless payload whose type alone confirms the end of an access.
 */
namespace JaltaRen.Communication.Messages
{
    public class ConfirmEndAccessData : IMessageData
    {
    }
}
