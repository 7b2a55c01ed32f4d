/*
 * Memberless payload whose type alone marks an error message.
 */
namespace JaltaRen.Communication.Messages
{   
    public class ErrorData : IMessageData
    {

    }
}
