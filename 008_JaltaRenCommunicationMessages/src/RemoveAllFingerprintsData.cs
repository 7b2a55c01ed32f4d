/*
 * Empty message payload with no fields, so only its type distinguishes it.
 */
namespace JaltaRen.Communication.Messages
{
    public class RemoveAllFingerprintsData : IMessageData
    {
    }
}
