/*
 * Memberless payload whose type alone signals clearing of functions and system messages.
 */
namespace JaltaRen.Communication.Messages
{
    public class ClearFunctionAndSystemMessageProgrammingData : IMessageData
    {
    }
}
